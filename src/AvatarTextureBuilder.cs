/*
 * Builds the animation frames of a player avatar by layering parts cut from sprite sheets into
 * render targets. BuildLayout or RenderLayout first runs AssembleFrames. Most part builders pick
 * each part's sheet cell from the generator's Traits and its tint from the generator's colors, and
 * they store the results in shared TextureBuilderEntry fields. RenderLayout then fills eighteen
 * targets through the RenderFrameSet methods. Each of those first sets the offsets of the cloak,
 * shell, cloak-front and blade entries with one of four updaters, then composes one tail, flame,
 * front-block and light variant. RenderPreview draws only the blade into a fresh 60×60 target.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using Base;

public sealed class AvatarTextureBuilder : TextureBuilder {

  #region Constants

  /// <summary>
  /// Cell sizes of the part sheets, used both as ToPos strides and as source-rectangle sizes. By
  /// use, blockSize feeds BuildTail, tailSize BuildFlames, tailFlameSizes BuildCloak,
  /// tailFlame2Sizes BuildShellFrontBlock, tailFlame3Sizes BuildCloakFrontBlock, frontblockSize
  /// BuildBlade, bladeSize BuildFrontBlocks and bladeGlowSize BuildLights.
  /// </summary>
  Point blockSize = new Point(60, 30), tailSize = new Point(60, 40), tailFlameSizes = new Point(30, 12), tailFlame2Sizes = new Point(30, 20), tailFlame3Sizes = new Point(30, 10),
              frontblockSize = new Point(60, 30),

          bladeSize = new Point(60, 66),
          bladeGlowSize = new Point(30, 27);
  /// <summary>
  /// Number of cells per sheet row; ToPos moves to the next row after this many, for every sheet
  /// alike.
  /// </summary>
  int framesInWidth = 5;

  /// <summary>
  /// Width and height of every frame composed by the RenderFrameSet methods.
  /// </summary>
  Point fullSize = new Point(60, 66);

  #endregion

  #region Fields

  /// <summary>
  /// RenderLayout takes its batch for all eighteen frames from this field through GetSpriteBatch,
  /// so SetSpriteBatch has to be called before RenderLayout.
  /// </summary>
  SpriteBatch spriteBatch;
  ContentManager Content;

  /// <summary>
  /// Tail variants with texture indices 0 to 5. BuildTail gives all six the same rectangle, offset
  /// and tint, so they differ only by texture, and each frame group uses one of them as its first
  /// layer.
  /// </summary>
  TextureBuilderEntry mainTurbine, turbine, auxTurbine, extraTurbine, bladeShell, bladeShell2;
  /// <summary>
  /// Flame variants with texture indices 6 to 8. Every frame pairs the first, second or third flame
  /// with the front block and light of the same position.
  /// </summary>
  TextureBuilderEntry flame, flame2, flame3;
  /// <summary>
  /// Parts at texture indices 9 to 12 that appear in every frame; the offset updaters move these
  /// four between frame groups.
  /// </summary>
  TextureBuilderEntry cloak, shellFrontBlock, cloakFrontBlock, blade;
  /// <summary>
  /// Texture indices 13 to 15, whose textures BuildFrontBlocks replaces with targets the effect
  /// renderer makes from the player's stats.
  /// </summary>
  TextureBuilderEntry frontBlock, frontBlock2, frontBlock3;
  /// <summary>
  /// Glow overlays at texture indices 16 to 18, placed last in each frame's layer list.
  /// </summary>
  TextureBuilderEntry greenLight, yellowLight, blueLight;

  #endregion

  /// <summary>
  /// Создает помощник по построению текстур.
  /// </summary>
  /// <param name="graphicsDevice">Графическое устройство.</param>
  /// <param name="CM">Менеджер контента.</param>
  public AvatarTextureBuilder(Microsoft.Xna.Framework.Graphics.GraphicsDevice graphicsDevice, ContentManager CM) : base(graphicsDevice, CM,

        new string[] { StringTable.dsy(2071796781), StringTable.dsy(2071796806), StringTable.dsy(2071797651), StringTable.dsy(2071797676), StringTable.dsy(2071797752), StringTable.dsy(2071797524), StringTable.dsy(2071797536), StringTable.dsy(2071797629), StringTable.dsy(2071797398), StringTable.dsy(2071797409), StringTable.dsy(2071797497), StringTable.dsy(2071797278), StringTable.dsy(2071797303), StringTable.dsy(2071797313), StringTable.dsy(2071796123), StringTable.dsy(2071796149), StringTable.dsy(2071796173), StringTable.dsy(2071795993), StringTable.dsy(2071796021) }) { }

  #region Helpers 

  /// <summary>
  /// Turns a cell number into the top-left pixel of that cell in a sheet laid out row by row,
  /// framesInWidth cells per row, with cell size from. For example, cell 12 with a 60×40 cell gives
  /// column 2 and row 2, so (120, 80).
  /// </summary>
  Point ToPos(int num, Point from) {
    int x = num % framesInWidth;
    int y = num / framesInWidth;
    return new Point(from.X * x, from.Y * y);
  }

  #endregion

  #region Whole Builders 

  /// <summary>
  /// Creates a generator over a nine-slot array and randomizes it from num and cur, passed in that
  /// order. It then renders all frames into build and returns the generator, so the same look can
  /// later be redrawn by handing it to RenderLayout.
  /// </summary>
  public AppearanceGenerator BuildLayout(ref HeroAnimator build, IPlayerStats stats, int cur, int num) {
    AppearanceGenerator colors = new AppearanceGenerator(new int[9]);
    colors.Randomize(num, cur);
    RenderLayout(ref build, stats, colors, cur);
    return colors;
  }

  public void RenderLayout(ref HeroAnimator build, IPlayerStats stats, AppearanceGenerator set, int cur) {
    AssembleFrames(set, stats, cur);
    // Elements of this array are passed by ref, so a renderer that replaces a target writes the
    // new one into this array.
    RenderTarget2D[] frames = build.GetRenderTargets();
    // This local shadows the field of the same name but takes its value from it.
    SpriteBatch spriteBatch = GetSpriteBatch();
    // The frames are requested from the renderer the service locator returns. Every RenderFrameSet
    // method sets the offsets it needs before composing, so those methods do not depend on the
    // order in which they run.
    ServiceLocator.GetSpriteRenderer().RenderFrameSetP(spriteBatch, ref frames[0]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetQ(spriteBatch, ref frames[1]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetR(spriteBatch, ref frames[2]);

    // Main-turbine group at baseline offsets, then the turbine group with the blade two pixels
    // lower.
    ServiceLocator.GetSpriteRenderer().RenderFrameSetA(spriteBatch, ref frames[3]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetB(spriteBatch, ref frames[4]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetC(spriteBatch, ref frames[5]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetM(spriteBatch, ref frames[6]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetN(spriteBatch, ref frames[7]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetO(spriteBatch, ref frames[8]);

    // Extra-turbine group at baseline, then bladeShell one pixel lower, then bladeShell2 back at
    // baseline.
    ServiceLocator.GetSpriteRenderer().RenderFrameSetD(spriteBatch, ref frames[9]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetE(spriteBatch, ref frames[10]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetF(spriteBatch, ref frames[11]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetG(spriteBatch, ref frames[12]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetH(spriteBatch, ref frames[13]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetI(spriteBatch, ref frames[14]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetJ(spriteBatch, ref frames[15]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetK(spriteBatch, ref frames[16]);
    ServiceLocator.GetSpriteRenderer().RenderFrameSetL(spriteBatch, ref frames[17]);
  }

  /// <summary>
  /// Replaces every part entry. The builders only record texture indices, rectangles, offsets and
  /// tints, so their order here does not matter. BuildFrontBlocks also swaps texture slots 13 to
  /// 15, which happens before any frame is composed.
  /// </summary>
  public void AssembleFrames(AppearanceGenerator set, IPlayerStats stats, int cur) {
    BuildFrontBlocks(stats);
    BuildLights();
    BuildTail(set, cur);
    BuildFlames(set, cur);
    BuildCloak(set);
    BuildShellFrontBlock(set);
    BuildCloakFrontBlock(set);
    BuildBlade(set, false);
  }

  #endregion

  #region Part Builders 

  /// <summary>
  /// Строит текстуры передних блоков.
  /// </summary>
  private void BuildFrontBlocks(IPlayerStats stats) {
    // Three empty slots that BuildTextures receives by ref; whatever it leaves in them is stored
    // next.
    RenderTarget2D[] targets = new RenderTarget2D[3];
    ServiceLocator.GetEffectRenderer().BuildTextures(ref targets, stats);
    // Overwrites texture slots 13 to 15 of the base class, so the entries built below with those
    // indices draw the generated targets.
    m_textures[13] = targets[0];
    m_textures[14] = targets[1];
    m_textures[15] = targets[2];
    // One 60×66 rectangle at the origin, the size of a whole frame, is shared by all three
    // entries, which are drawn untinted at offset zero.
    Rectangle sourceRectangle1 = new Rectangle(0, 0, bladeSize.X, bladeSize.Y);
    frontBlock = new TextureBuilderEntry(13, sourceRectangle1, new Vector2(0f, 0.0f), 1f, Color.White);
    frontBlock2 = new TextureBuilderEntry(14, sourceRectangle1, new Vector2(0.0f, 0.0f), 1f, Color.White);
    frontBlock3 = new TextureBuilderEntry(15, sourceRectangle1, new Vector2(0.0f, 0.0f), 1f, Color.White);
  }

  /// <summary>
  /// Строит текстуры свечения.
  /// </summary>
  private void BuildLights() {
    // The glow rectangle is fixed at the sheet origin, so unlike most parts the lights never
    // change with Traits; all three sit at (19, 23).
    Rectangle sourceRectangle1 = new Rectangle(0, 0, bladeGlowSize.X, bladeGlowSize.Y);
    greenLight = new TextureBuilderEntry(16, sourceRectangle1, new Vector2(19, 23), 1f, Color.White);
    yellowLight = new TextureBuilderEntry(17, sourceRectangle1, new Vector2(19, 23), 1f, Color.White);
    blueLight = new TextureBuilderEntry(18, sourceRectangle1, new Vector2(19, 23), 1f, Color.White);
  }

  /// <summary>
  /// Строит текстуры основы.
  /// </summary>
  private void BuildTail(AppearanceGenerator set, int cur) {
    // Both coordinates come from Traits[0], so the column and the row are chosen by the same
    // trait. For example, with Traits[0]=7, the rectangle starts at (120, 30).
    Rectangle sourceRectangle1 = new Rectangle(ToPos(set.Traits[0], blockSize).X, ToPos(set.Traits[0], blockSize).Y, blockSize.X, blockSize.Y);
    // Tail entries sit 36 pixels down and take the accent color for cur.
    mainTurbine = new TextureBuilderEntry(0, sourceRectangle1, new Vector2(0.0f, 36), 1f, set.GetAccentColor(cur));
    turbine = new TextureBuilderEntry(1, sourceRectangle1, new Vector2(0.0f, 36), 1f, set.GetAccentColor(cur));
    auxTurbine = new TextureBuilderEntry(2, sourceRectangle1, new Vector2(0.0f, 36), 1f, set.GetAccentColor(cur));
    extraTurbine = new TextureBuilderEntry(3, sourceRectangle1, new Vector2(0.0f, 36), 1f, set.GetAccentColor(cur));
    bladeShell = new TextureBuilderEntry(4, sourceRectangle1, new Vector2(0.0f, 36), 1f, set.GetAccentColor(cur));
    bladeShell2 = new TextureBuilderEntry(5, sourceRectangle1, new Vector2(0.0f, 36), 1f, set.GetAccentColor(cur));
  }

  /// <summary>
  /// Строит текстуры пламени.
  /// </summary>
  private void BuildFlames(AppearanceGenerator set, int cur) {
    // Flame cell from Traits[1] with a 60×40 stride; for example, Traits[1]=3 gives (180, 0).
    // Flames sit 14 pixels down and use the secondary color for cur.
    Rectangle sourceRectangle1 = new Rectangle(ToPos(set.Traits[1], tailSize).X, ToPos(set.Traits[1], tailSize).Y, tailSize.X, tailSize.Y);
    flame = new TextureBuilderEntry(6, sourceRectangle1, new Vector2(0.0f, 14), 1f, set.GetSecondaryColor(cur));
    flame2 = new TextureBuilderEntry(7, sourceRectangle1, new Vector2(0.0f, 14), 1f, set.GetSecondaryColor(cur));
    flame3 = new TextureBuilderEntry(8, sourceRectangle1, new Vector2(0.0f, 14), 1f, set.GetSecondaryColor(cur));
  }

  /// <summary>
  /// Строит текстуру накидки.
  /// </summary>
  private void BuildCloak(AppearanceGenerator set) {
    // Cloak cell from Traits[2] with a 30×12 stride; Traits[2]=6 gives column 1, row 1, so (30,
    // 12). Its starting offset (18, 20) equals the one FrontBlockUpdate sets.
    Rectangle sourceRectangle1 = new Rectangle(ToPos(set.Traits[2], tailFlameSizes).X, ToPos(set.Traits[2], tailFlameSizes).Y, tailFlameSizes.X, tailFlameSizes.Y);
    cloak = new TextureBuilderEntry(9, sourceRectangle1, new Vector2(18, 20), 1f, Color.White);
  }

  /// <summary>
  /// Строит текстуру переднего блока.
  /// </summary>
  private void BuildShellFrontBlock(AppearanceGenerator set) {
    // Shell cell from Traits[3] with a 30×20 stride; for example, Traits[3]=5 gives (0, 20).
    // Offset (17, 6) matches FrontBlockUpdate.
    Rectangle sourceRectangle1 = new Rectangle(ToPos(set.Traits[3], tailFlame2Sizes).X, ToPos(set.Traits[3], tailFlame2Sizes).Y, tailFlame2Sizes.X, tailFlame2Sizes.Y);
    shellFrontBlock = new TextureBuilderEntry(10, sourceRectangle1, new Vector2(17, 6), 1f, Color.White);
  }

  /// <summary>
  /// Строит текстуру переднего блока накидки.
  /// </summary>
  private void BuildCloakFrontBlock(AppearanceGenerator set) {
    // Cloak-front cell from Traits[4] with a 30×10 stride; for example, Traits[4]=9 gives (120,
    // 10). Offset (18, 11) matches FrontBlockUpdate.
    Rectangle sourceRectangle1 = new Rectangle(ToPos(set.Traits[4], tailFlame3Sizes).X, ToPos(set.Traits[4], tailFlame3Sizes).Y, tailFlame3Sizes.X, tailFlame3Sizes.Y);
    cloakFrontBlock = new TextureBuilderEntry(11, sourceRectangle1, new Vector2(18, 11), 1f, Color.White);
  }


  /// <summary>
  /// Строит текстуру лопасти.
  /// </summary>
  private void BuildBlade(AppearanceGenerator set, bool colors) {
    // Blade cell from Traits[5] with a 60×30 stride, tinted with the body color, which unlike the
    // other tints does not depend on cur.
    Rectangle sourceRectangle1 = new Rectangle(ToPos(set.Traits[5], frontblockSize).X, ToPos(set.Traits[5], frontblockSize).Y, frontblockSize.X, frontblockSize.Y);
    blade = new TextureBuilderEntry(12, sourceRectangle1, Vector2.Zero, 1f, set.GetBodyColor());
  }

  #endregion

  #region Part Updaters 

  /// <summary>
  /// Задает смещения деталей.
  /// </summary>
  private void FrontBlockUpdate() {
    // Baseline offsets, equal to those the part builders set. The updaters mutate the shared
    // entries, so each RenderFrameSet method calls one first; otherwise a frame would keep the
    // offsets the previous one left.
    cloak.DestOffset = new Vector2(18, 20);
    shellFrontBlock.DestOffset = new Vector2(17, 6);
    cloakFrontBlock.DestOffset = new Vector2(18, 11);
    blade.DestOffset = new Vector2(0, 0);
  }

  /// <summary>
  /// Задает смещения деталей.
  /// </summary>
  private void FrontBlockUpdate2() {
    // Moves all four parts one pixel down from the baseline.
    cloak.DestOffset = new Vector2(18, 21);
    shellFrontBlock.DestOffset = new Vector2(17, 7);
    cloakFrontBlock.DestOffset = new Vector2(18, 12);
    blade.DestOffset = new Vector2(0, 1);
  }

  /// <summary>
  /// Задает смещения деталей.
  /// </summary>
  private void FrontBlockUpdate3() {
    // Same as FrontBlockUpdate2, except that the blade drops two pixels instead of one.
    cloak.DestOffset = new Vector2(18, 21);
    shellFrontBlock.DestOffset = new Vector2(17, 7);
    cloakFrontBlock.DestOffset = new Vector2(18, 12);
    blade.DestOffset = new Vector2(0, 2);
  }

  /// <summary>
  /// Задает смещения деталей.
  /// </summary>
  private void FrontBlockUpdateUp() {
    // Moves all four parts one pixel up from the baseline.
    cloak.DestOffset = new Vector2(18, 19);
    shellFrontBlock.DestOffset = new Vector2(17, 5);
    cloakFrontBlock.DestOffset = new Vector2(18, 10);
    blade.DestOffset = new Vector2(0, -1);
  }
  #endregion

  #region Final Builders 

  /// <summary>
  /// Строит текстуру лопасти для предпросмотра.
  /// </summary>
  /// <param name="spriteBatch">Спрайт батч.</param>
  /// <param name="set">Набор цветов.</param>
  /// <returns>Возвращает резултирующую текстуру.</returns>
  public RenderTarget2D RenderPreview(SpriteBatch spriteBatch, AppearanceGenerator set) {
    // Rebuilds the shared blade entry from set, so frames composed afterwards use this blade's
    // cell and tint too; their updaters reset only its offset.
    BuildBlade(set, true);
    // Moves the 30-pixel-high blade 15 pixels down, centring it in the 60-pixel-high preview.
    blade.DestOffset = new Vector2(0, 15);
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {blade};
    // A new 60×60 target is made on every call and returned.
    RenderTarget2D result = new RenderTarget2D(GraphicsDevice, 60, 60);
    BuildTexture(builderData, spriteBatch, 60, 60, ref result);
    return result;
  }

  /// <summary>
  /// Строит кадр с первым свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetA(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    // Main-turbine frame with the first flame, front block and green light.
    FrontBlockUpdate();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {mainTurbine, flame, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock, greenLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр со вторым свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetB(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    FrontBlockUpdate();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {mainTurbine, flame2, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock2, yellowLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр с третьим свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetC(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    FrontBlockUpdate();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {mainTurbine, flame3, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock3, blueLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр с первым свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetD(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    // Same layers as RenderFrameSetA, with extraTurbine as the tail.
    FrontBlockUpdate();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {extraTurbine, flame, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock, greenLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр со вторым свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetE(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    FrontBlockUpdate();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {extraTurbine, flame2, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock2, yellowLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр с третьим свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetF(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    FrontBlockUpdate();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {extraTurbine, flame3, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock3, blueLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр с первым свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetG(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    // bladeShell frame; FrontBlockUpdate2 places the four moving parts one pixel lower than in the
    // A to F frames.
    FrontBlockUpdate2();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {bladeShell, flame, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock, greenLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр со вторым свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetH(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    FrontBlockUpdate2();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {bladeShell, flame2, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock2, yellowLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр с третьим свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetI(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    FrontBlockUpdate2();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {bladeShell, flame3, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock3, blueLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр с первым свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetJ(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    // bladeShell2 frame at baseline offsets, otherwise built like RenderFrameSetG.
    FrontBlockUpdate();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {bladeShell2, flame, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock, greenLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр со вторым свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetK(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    FrontBlockUpdate();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {bladeShell2, flame2, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock2, yellowLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр с третьим свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetL(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    FrontBlockUpdate();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {bladeShell2, flame3, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock3, blueLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр с первым свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetM(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    // Turbine frame; FrontBlockUpdate3 drops the blade two pixels and the other moving parts one.
    FrontBlockUpdate3();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {turbine, flame, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock, greenLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр со вторым свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetN(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    FrontBlockUpdate3();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {turbine, flame2, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock2, yellowLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр с третьим свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetO(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    FrontBlockUpdate3();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {turbine, flame3, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock3, blueLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр с первым свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetP(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    // auxTurbine frame; FrontBlockUpdateUp raises the moving parts one pixel, the only group that
    // moves them up.
    FrontBlockUpdateUp();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {auxTurbine, flame, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock, greenLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр со вторым свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetQ(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    FrontBlockUpdateUp();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {auxTurbine, flame2, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock2, yellowLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  /// Строит кадр с третьим свечением.
  /// </summary>
  /// <param name="spriteBatch">Используемый сприте батч.</param>
  /// <param name="result">Полученная текстура.</param>
  public void RenderFrameSetR(SpriteBatch spriteBatch, ref RenderTarget2D result) {
    FrontBlockUpdateUp();
    TextureBuilderEntry[] builderData = new TextureBuilderEntry[]
                  {auxTurbine, flame3, cloak, shellFrontBlock,
                      cloakFrontBlock, blade, frontBlock3, blueLight };
    BuildTexture(builderData, spriteBatch, fullSize.X, fullSize.Y, ref result);
  }

  /// <summary>
  ///  Задает спрайт батч. 
  /// </summary>
  /// <param name="value">Сприте батч.</param>
  public void SetSpriteBatch(SpriteBatch value) {
    // Must be set before RenderLayout, which takes its batch from here; RenderPreview and the
    // RenderFrameSet methods use the batch passed to them instead.
    spriteBatch = value;
  }

  /// <summary>
  ///  Получает спрайт батч. 
  /// </summary>
  /// <returns>Возвращает сприте батч.</returns>
  public SpriteBatch GetSpriteBatch() {
    return spriteBatch;
  }

  /// <summary>
  ///  Задает менеджер контента. 
  /// </summary>
  /// <param name="value">Контент менежеимет.</param>
  public void SetContentManager(ContentManager value) {
    // Only stored here; the constructor's content manager goes to the base class.
    Content = value;
  }

  /// <summary>
  ///  Получает менеджер контента. 
  /// </summary>
  /// <returns>Возвращает контент менежер.</returns>
  public ContentManager GetContentManager() {
    return Content;
  }

  #endregion

}
