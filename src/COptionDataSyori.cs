/*
 * Base for the option-data builders: BeforeSyori gathers data from the buttons, then GetWriteData
 * returns the text to write.
 */
using System.Collections.Generic;

namespace PanelMaker
{
	public class COptionDataSyori
	{
		protected CPanelFileInfo PanelInfo;
		protected List<ButtonPanel> ButtonList;

		public COptionDataSyori()
		{
		}

        public virtual void BeforeSyori()
        {
        }
        public virtual string GetWriteData()
        {
            return "";
        }
	}
}
