namespace WallBoard
{
    /// <summary>
    /// Base of the wallboard's pages: gives their markup, compiled apart from this assembly, the resource strings.
    /// </summary>
    public class WallBoardPage : System.Web.UI.Page
    {
        protected static string Text(string key)
        {
            return Resources.WallBoard.ResourceManager.GetString(key, Resources.WallBoard.Culture);
        }
    }
}
