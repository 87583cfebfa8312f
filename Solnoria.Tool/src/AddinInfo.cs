using Mono.Addins;

// The tool is the add-in root that holds the ICommand extension point and its built-in commands.
[assembly: AddinRoot ("Solnoria.Tool", "2.3.3.0")]
