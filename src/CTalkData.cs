/*
 * Holds one piece of text together with two integer settings, Muon and Speed.
 */
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace PanelMaker
{
    public class CTalkData
    {
        public StringBuilder Text;
        public int Muon;
        public int Speed;
        public CTalkData()
        {

        }
    }
}
