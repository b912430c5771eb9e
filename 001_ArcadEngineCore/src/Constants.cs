#if FRB_XNA || SILVERLIGHT
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endif

namespace ArcadEngine.Core
{
    public static class Constants
    {
        public static string EmptyScnxScreen
        {
            get { return "EmptyScreen.scnx"; }
        }
      }
}
