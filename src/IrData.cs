using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace PanelMaker
{
    //------------------------------------------------------------- 
    // 赤外線リモコン処理

    /// <summary> 
    /// 赤外線リモコンのデータ格納子
    /// </summary> 
    [System.Serializable]
    public class IrData
    {
        /// <summary>
        /// Parallel per-slot arrays; index i in each array describes the same remote code slot, so
        /// all four must be sized with the same slot count.
        /// </summary>
        [XmlElement("MEMO")]
        public string[] memo;
        [XmlElement("IR_FREQ")]
        public int[] ir_freq;
        [XmlElement("IR_DATA_SIZE")]
        public int[] ir_data_size;
        /// <summary>
        /// Row per slot, column per stored word; ir_data_set and ir_data_get copy size*2 words, so
        /// a slot holds at most half the row length as its size value. An array of rows, as
        /// XmlSerializer cannot write a two-dimensional array, kept in one IR_DATA element.
        /// </summary>
        [XmlArray("IR_DATA")]
        public uint[][] ir_data_rec_buff;

        /// <summary>
        /// Parameterless form exists for XmlSerializer; it leaves every array null, so Init and the
        /// accessors only work after deserialization or the sized constructor fills them.
        /// </summary>
        public IrData()
        {

        }
        /// <summary>
        /// Initialize irdata
        /// </summary>
        /// <param name="p_rec_num">IRデータを格納する数</param>
        /// <param name="p_ir_data_buff_size">格納するデータ長</param>
        public IrData(int p_rec_num, int p_ir_data_buff_size)
        {
            try
            {
                memo = new string[p_rec_num];
                ir_freq = new int[p_rec_num];
                ir_data_size = new int[p_rec_num];
                ir_data_rec_buff = new uint[p_rec_num][];

                // Explicit clearing repeats what new already does for numeric arrays, but memo
                // entries would otherwise be null rather than empty strings.
                for (int itr = 0; itr < p_rec_num; itr++)
                {        // 格納数分回す
                    memo[itr] = "";              // メモをクリア
                    // A frequency of 0 marks the slot as empty.
                    ir_freq[itr] = 0;                 // キャリア周波数0=不正値でクリア
                    ir_data_size[itr] = 0;         // 格納データサイズの初期化
                    ir_data_rec_buff[itr] = new uint[p_ir_data_buff_size];

                    for (int itr2 = 0; itr2 < p_ir_data_buff_size; itr2++)
                    {  // 格納データ長分回す
                        ir_data_rec_buff[itr][itr2] = 0;          // 格納データを0初期化
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Initializes the stored IR Data
        /// </summary>
        public int Init()
        {
            // These sizes must match the ones the instance was built with; a smaller array makes
            // the loop throw, and the empty catch stops clearing at that point.
            const int REC_NUM = 32;
            const int IR_DATA_BUFF_SIZE = 4800;

            int status = 0;                 // 戻り値格納用

            try
            {
                for (int itr = 0; itr < REC_NUM; itr++)
                {        // 格納数分回す
                    memo[itr] = "";              // メモをクリア
                    ir_freq[itr] = 0;                 // キャリア周波数0=不正値でクリア
                    ir_data_size[itr] = 0;         // 格納データサイズの初期化

                    for (int itr2 = 0; itr2 < IR_DATA_BUFF_SIZE; itr2++)
                    {  // 格納データ長分回す
                        ir_data_rec_buff[itr][itr2] = 0;          // 格納データを0初期化
                    }
                }
            }
            catch
            {
            }

            return status;
        }

        /// <summary>
        /// Function to free the IR data buffer
        /// </summary>
        public int Dispose()
        {
            return 0;                                   // 正常終了
        }

        /// <summary>
        /// ir_data_set Function to store the IRdata
        /// </summary>
        /// <param name="p_idx">格納する位置</param>
        /// <param name="p_memo">メモ欄</param>
        /// <param name="p_ir_freq">IRキャリア周波数</param>
        /// <param name="p_ir_data_size">格納データ数</param>
        /// <param name="p_ir_data">格納したいデータ</param>
        public int ir_data_set(int p_idx, string p_memo, int p_ir_freq, int p_ir_data_size, uint[] p_ir_data)
        {
            int status = 0;                 // 戻り値格納用

            try
            {
                // Slot limit is hard-coded to 32 rather than taken from the array length.
                if ((p_idx >= 0) && (p_idx < 32))
                { // 格納数より小さい場合
                    memo[p_idx] = p_memo;                // メモを格納
                    ir_freq[p_idx] = p_ir_freq;               // キャリア周波数を格納
                    ir_data_size[p_idx] = p_ir_data_size;       // 格納データ数を格納

                    // Copies size*2 words, for example size 100 copies 200 words; a size above
                    // 2400 overruns the 4800 column row and the catch leaves the slot partly
                    // written and returns 1.
                    for (int itr2 = 0; itr2 < p_ir_data_size * 2; itr2++)
                    {
                        ir_data_rec_buff[p_idx][itr2] = p_ir_data[itr2];
                    }
                }
                else
                {                                        // 格納数をオーバーしている場合
                    status = 1;                                  // エラーの設定
                }
            }
            catch
            {
                status = 1;                                  // エラーの設定
            }

            return status;
        }

        /// <summary>
        /// ir_data_get  IRデータを取得する
        /// </summary>
        /// <param name="p_idx">取得する格納位置</param>
        /// <param name="p_memo">格納されたメモ欄</param>
        /// <param name="p_ir_freq">格納されたIRキャリア周波数</param>
        /// <param name="p_ir_data_size">格納されたデータ数</param>
        /// <param name="p_ir_data">格納されたデータ</param>
        public int ir_data_get(int p_idx, ref string p_memo, ref int p_ir_freq, ref int p_ir_data_size, ref uint[] p_ir_data, int p_ir_data_buff_size)
        {
            int status = 0;                 // 戻り値格納用

            try
            {
                if ((p_idx >= 0) && (p_idx < 32))
                { // 参照数より小さい場合
                    // p_ir_data must hold at least p_ir_data_buff_size words, or the clearing loop
                    // throws and the catch returns 1 with nothing copied.
                    for (int itr2 = 0; itr2 < p_ir_data_buff_size; itr2++)
                    {
                        p_ir_data[itr2] = 0;                   // 格納データを0初期化
                    }

                    p_memo = memo[p_idx];               // メモを格納
                    p_ir_freq = ir_freq[p_idx];                // キャリア周波数を格納
                    p_ir_data_size = ir_data_size[p_idx];        // 格納データ数を格納

                    for (int itr2 = 0; itr2 < (p_ir_data_size * 2); itr2++)
                    {
                        p_ir_data[itr2] = ir_data_rec_buff[p_idx][itr2];
                    }
                }
                else
                {                                        // 参照数をオーバーしている場合
                    status = 1;                                  // エラーの設定
                }
            }
            catch
            {
                status = 1;                                  // エラーの設定
            }

            return status;
        }

        /// <summary>
        /// ir_data_clear   IRデータを初期化する
        /// </summary>
        /// <param name="p_idx">初期化する格納位置</param>
        /// <returns>エラーコードを返す</returns>
        public int ir_data_clear(int p_idx)
        {
            // Same fixed row length as Init; used instead of the array's actual second dimension.
            const int IR_DATA_BUFF_SIZE = 4800;
            int status = 0;                 // 戻り値格納用

            try
            {
                if ((p_idx >= 0) && (p_idx < 32))
                { // 格納数より小さい場合
                    memo[p_idx] = "";                // メモを初期化
                    ir_freq[p_idx] = 0;               // キャリア周波数を初期化
                    ir_data_size[p_idx] = 0;       // 格納データ数を初期化
                    for (int itr2 = 0; itr2 < IR_DATA_BUFF_SIZE; itr2++)
                    {
                        ir_data_rec_buff[p_idx][itr2] = 0;
                    }
                }
                else
                {                                        // 格納数をオーバーしている場合
                    status = 1;                                  // エラーの設定
                }
            }
            catch
            {
            }

            return status;
        }

        /// <summary>
        /// ir_data_all_clear    格納されたデータをすべて初期化する
        /// </summary>
        /// <returns>エラーコードを返す</returns>
        public int ir_data_all_clear()
        {
            int status = 0;                 // 戻り値格納用

            try
            {
                // Clears all 32 slots through Init, so it inherits Init's fixed sizes.
                Init();
            }
            catch
            {
            }

            return status;
        }
    }
}
