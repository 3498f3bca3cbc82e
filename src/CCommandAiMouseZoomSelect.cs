/*
 * Maps between the panel code characters and kind names of the mouse-zoom panels, and from a kind
 * name to a panel file name. With full set, the name is prefixed with "MousePanelZ".
 */
using System.Windows.Forms;

namespace PanelMaker
{
	public class CCommandAiMouseZoomSelect : CCommandAiMainBase
	{
        public override string GetPanelFileKind(char fn)
        {
			return CCommandAiMouseZoomSelect.GetPanelFileKind2(fn);
		}
		public static string GetPanelFileKind2(char cd)
		{
			string lo = "";

			if(cd == '0')
			{
				lo = "Top";
			}
			else if(cd == '*')
			{
				lo = "直前のパネル";
			}
			else if(cd == 'M')
			{
				lo = "移動パネル";
			}
			else // ユーザーパネル
			{
				lo = "ユーザーパネル";
			}

			return lo;
		}
		/// <summary>
		/// This is the inverse of GetPanelFileKind2, except that "Top縦用" gets a trailing T in its
		/// full name. An empty or unknown kind, or a user code that is not one character long,
		/// gives "" or the bare prefix.
		/// </summary>
		public static string GetPanelFileName(string kind, string cd, bool full)
		{
			string lo = "";

			if(kind != "")
			{
				if(kind == "Top")
				{
					if(full)
					{
						return "MousePanelZ0";
					}
					else
					{
						lo = "0";
					}
				}
				else if(kind == "移動パネル")
				{
					if(full)
					{
						return "MousePanelZM";
					}
					else
					{
						lo = "M";
					}
				}
				else if(kind == "Top縦用")
				{
					if(full)
					{
						return "MousePanelZ0T";
					}
					else
					{
						lo = "0";
					}
				}
				else if(kind == "直前のパネル")
				{
					lo = "*";
				}
				else if(kind == "ユーザーパネル")
				{
					if(cd.Length == 1)
					{
						lo = "" + cd;
					}
				}
			}

			if(full)
			{
				return "MousePanelZ" + lo;
			}
			else
			{
				return lo;
			}
		}
	}
}
