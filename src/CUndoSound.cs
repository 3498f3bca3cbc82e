/*
 * Keeps up to 100 undo snapshots of Int16 arrays in a position-keyed dictionary and keeps the
 * given button's Enabled state in step with whether any remain. Push stores at UndoPos and then
 * advances it; Pop steps back and returns the entry found there.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace PanelMaker
{
    public class CUndoSound
    {
        private Button UndoButton;
        private int UndoPos;
        Dictionary<int, Int16[]> Data = new Dictionary<int, Int16[]>();

        public CUndoSound(Button ubt)
        {
            UndoButton = ubt;
        }

        // Undo情報を削除する
        // Undoボタンが押された場合の事も考えて
        // キャンセルボタンの時には必ずコールすること
        public void Clear()
        {
            UndoButton.Enabled = false;
            UndoPos = 0;
            Data.Clear();
        }

        public bool Push(Int16[] bpList)
        {
            // 配列をコピー
            Int16[] copy = new short[bpList.Length];
            for (int i = 0; i < copy.Length; i++)
                copy[i] = bpList[i];
            // Indexer assignment replaces any entry already at this key, so a Push after a Pop
            // reuses that slot.
            Data[UndoPos] = copy;

            // 右にずらして格納する
            if (UndoPos < 100)
                UndoPos += 1;
            else
            {
                // なくなるデータを削除
                for (int i = 0; i < UndoPos; i++)
                {
                    // At the cap, UndoPos stays 100: the new copy went to key 100, then keys 0 to
                    // 99 take the values of keys 1 to 100, which drops the oldest snapshot and
                    // leaves key 99 as the newest.
                    Data[i] = Data[i + 1];
                }
            }

            UndoButton.Enabled = true;
            return true;
        }

        public bool HaveUndo()
        {
            bool bResult = false;
            if (UndoPos > 0)
                bResult = true;
            return bResult;
        }

        // Undo情報が何もない場合はnull，あればInt16[]
        public Int16[] Pop()
        {
            Int16[] bpList;

            if (UndoPos == 0)
            {
                return null;
            }

            // 配列から削除
            Data.Remove(UndoPos);

            // 左にずらして読み出す
            UndoPos--;
            // The newest copy sits at UndoPos - 1, so stepping back and reading returns it; for
            // example, one Push stores key 0 and sets UndoPos to 1, and Pop then returns key 0.
            bpList = Data[UndoPos];

            if (UndoPos == 0)
            {
                UndoButton.Enabled = false;
            }
            return bpList;
        }
    }
}
