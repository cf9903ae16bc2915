#region using directives
using System;
#endregion

namespace MultiBankExplorer {
  //Set up this delegate
  internal delegate int WindowProcMessanger(IntPtr hw, IntPtr uMsg, IntPtr wParam, IntPtr lParam);
}
