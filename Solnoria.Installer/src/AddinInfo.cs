using Mono.Addins;

// The installer is the add-in root that holds the BaseDeployer extension point and its deployers.
[assembly: AddinRoot ("Solnoria.Installer", "2.3.3.0")]
