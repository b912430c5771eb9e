namespace JALMERA.ObnoRex.GameDefinitionDSL.PropertyEditors
{
    /// <summary>
    /// Drop-down editor that offers the music asset names under the game's audio content
    /// subfolder.
    /// </summary>
    public class MusicAssetNamePropertyEditor : TextureAssetNamePropertyEditor
    {
        protected override string GetContentSubDirectory(Game game)
        {
            return game.AudioContentSubDirectory;
        }
    }
}
