<Scene Name="MainScene">
  <Node Name="Layer_1" Type="Layer">
    <Node Name="Sprite_1" Type="Sprite" Image="images/sprite.png" />
    <Node Name="Sprite_2" Type="Sprite" Image="images/sprite.png" />
  </Node>
</Scene>
