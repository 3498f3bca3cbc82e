/*
 * Turns Japanese text into a reading string through the native AqKanji2Koe library, then rewrites
 * part of its output. Convert first calls Init, which opens the dictionary under
 * CData.InstallFolder once and keeps the handle in the shared static ins. The converted text then
 * passes through a fixed chain of replacements. Failures in the native calls surface as exceptions
 * that carry the error code.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace PanelMaker
{
    public class CVc2
    {
        [DllImport("AqKanji2Koe_MV.dll")]
        private static extern IntPtr AqKanji2Koe_Create(string lppath, System.IntPtr err);

        [DllImport("AqKanji2Koe_MV.dll", CharSet = CharSet.Auto)]
        private static extern void AqKanji2Koe_Release(IntPtr inst);

        [DllImport("AqKanji2Koe_MV.dll")]
        private static extern int AqKanji2Koe_Convert(IntPtr inst, string kanji, StringBuilder koe, int len);

        /// <summary>
        /// Zero means no converter exists yet, which makes Init try to create one.
        /// </summary>
        public static IntPtr ins = IntPtr.Zero;
        public static char SingleQuote = '＇';

        /// <summary>
        /// The converter instance is created once and reused by every Convert call; err is filled
        /// by the native create call, which gives no instance when it fails (for example with no
        /// dictionary), and then Init throws and the next call tries again.
        /// </summary>
        unsafe protected static void Init()
        {
            if (ins == IntPtr.Zero)
            {
                Int16 err = 0;
                void* eerr = &err;
                ins = AqKanji2Koe_Create(CData.InstallFolder + @"\aq_dic", (System.IntPtr)eerr);
                if (ins == IntPtr.Zero)
                {
                    throw new Exception("読み変換の辞書を開けませんでした（エラー " + err + "）");
                }
            }
        }
        public static string Convert(string knj)
        {
            Init();
            // The builder's capacity and the len argument are both 200000, so the native call is
            // told the size of the buffer it may fill.
            StringBuilder sbKoe = new StringBuilder(200000);
            int ret = AqKanji2Koe_Convert(ins, knj, sbKoe, 200000);
            if (ret != 0)
            {
                throw new Exception("読みに変換できませんでした（エラー " + ret + "）");
            }
            // The replacements run in order, so longer patterns come before their prefixes: "_すぃ"
            // becomes "_スィ" only because it comes before "_す", which would otherwise leave "_スぃ",
            // and no later rule matches that.
            return sbKoe.ToString()
                .Replace("_き", "_キ")
                .Replace("_く", "_ク")
                .Replace("_すぃ", "_スィ")
                .Replace("_す", "_ス")
                .Replace("_しゅ", "_シュ")
                .Replace("_しゃ", "_シャ")
                .Replace("_しょ", "_ショ")
                .Replace("_てぃ", "_ティ")
                .Replace("_とぅ", "_トゥ")
                .Replace("_ひ", "_ヒ")
                .Replace("_ふぃ", "_フィ")
                .Replace("_ふ", "_フ")
                .Replace("_ぴ", "_ピ")
                .Replace("_ぷ", "_プ")
                .Replace("_し", "_シ")
                .Replace("_ちゅ", "_チュ")
                .Replace("_ちゃ", "_チャ")
                .Replace("_ちょ", "_チョ")
                .Replace("_ち", "_チ")
                .Replace("_つ", "_ツ")
                .Replace("！", "。")
                .Replace("・", "。");
        }
    }
}
