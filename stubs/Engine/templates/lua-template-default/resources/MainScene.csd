<!-- Engine stand-in template: the new project's default scene. -->
<Scene Name="MainScene" />
