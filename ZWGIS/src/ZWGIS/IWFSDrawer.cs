namespace ZWGIS
{
    /// <summary>
    /// Draws a downloaded GML file into the drawing
    /// </summary>
    public interface IWFSDrawer
    {
        /// <param name="inverted">the file gives its coordinates y first</param>
        void Draw(string gmlPath, bool inverted);
    }
}
