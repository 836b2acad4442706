/*
 * Carries a label printer's settings as plain fields and moves them to and from a LabelManager2
 * printer through named parameters. ConvertULDToCS calls one setter per setting and ConvertCSToULD
 * one getter per setting, in the same order. The first exception stops the rest, is reported
 * through AlertMessageBox and turns into false, and whatever was already written or read stays in
 * place. Most settings map one field to one parameter. StdOptions instead packs twelve on/off
 * parameters into bits 0x0001 through 0x0800; all twelve are written and eight are read back. The
 * FeedBeforePrint and FeedAfterPrint getters read nothing, so those two flags keep their previous
 * values.
 */
using System;
using System.Runtime.InteropServices;
using LabelManager2;

namespace Converter
{
    public class PrinterSettings
    {
        #region プロパティ変数

        //CsPrinterStandardOptions
        public int						StdOptions;
        /// <summary>
        /// Integer settings are sent as they are and read back through Convert.ToInt16, so a value
        /// the printer reports outside -32768 to 32767 throws OverflowException.
        /// </summary>
        public int						PrintSpeed;
        public int						HeadTemperature;
        public int						SupportType;
        public int						PaperFeedMode;
        public int						BackFeedPos;
        public int						VerticalPos;
        public int						HorizontalPos;
        /// <summary>
        /// Sent as Boolean parameters; ConvertCSToULD leaves both as they were.
        /// </summary>
        public bool						FeedAfterPrint;
        public bool						FeedBeforePrint;
        public int						CutPos;
        /// <summary>
        /// Filled only by GetIntercut, and only when the CUTTER parameter is on.
        /// </summary>
        public int						StdIntercut;
        public int				        BackFeedMode;


        #endregion プロパティ変数

        #region コンストラクタ

        public PrinterSettings()
        {
			// StdOptions starts at 0; GetStdOptions clears the bits it reads before ORing them in.
			this.StdOptions = 0;
        }

        #endregion コンストラクタ

        #region	コンバートメソッド

		/// <summary>
		/// ULDプリンターパラメーターをCSへコンバートメソッド
		/// </summary>
		public bool ConvertULDToCS(LabelManager2.Printer CsPrinter)
		{
            // Standard options go first. A failing SetParameter stops the sequence there, so the
            // later parameters keep the printer's current values.
            try
            {
                //スタンダードオプションをセット
                this.SetStdOptions(CsPrinter);

                //印刷スピードをセット
                this.SetPrintSpeed(CsPrinter);

                //ヘッド温度をセット
                this.SetHeadTemperature(CsPrinter);

                //サポートタイプをセット
                this.SetSupportType(CsPrinter);

                //用紙フィードモード
                this.SetPaperFeedMode(CsPrinter);

                //バックフィードポジション
                this.SetBackFeedPos(CsPrinter);

                //垂直印字位置
                this.SetVerticalPos(CsPrinter);

                //水平印字位置
                this.SetHorizontalPos(CsPrinter);

                //ラベル印字後、ラベルを前送りして改ページする
                this.SetFeedAfterPrint(CsPrinter);

                //ラベル印刷前に、用紙を進める
                this.SetFeedBeforePrint(CsPrinter);

                //カットポジション
                this.SetCutPos(CsPrinter);

                return true;
            }
            catch ( Exception e )
            {
                // Shown only when AlertMessageBox.Visible is on; otherwise the caller learns of
                // the failure only through false.
                DorroNia.AlertMessageBox.Show( e.Message );
                return false;
            }
        }
		/// <summary>
		/// CSをULDプリンターパラメーターへコンバートメソッド
		/// </summary>
		public bool ConvertCSToULD(LabelManager2.Printer CsPrinter)
		{
            // GetStdOptions runs first and also reads InterCut. An exception in any getter leaves
            // the fields read before it updated and the rest unchanged.
            try
            {

                //スタンダードオプションを取得
                this.GetStdOptions(CsPrinter);
                //印刷スピードを取得
                this.GetPrintSpeed(CsPrinter);
                //ヘッド温度を取得
                this.GetHeadTemperature(CsPrinter);
                //サポートタイプを取得
                this.GetSupportType(CsPrinter);
                //用紙フィードモードを取得
                this.GetPaperFeedMode(CsPrinter);
                //バックフィードポジションを取得
                this.GetBackFeedPos(CsPrinter);
                //垂直印字位置を取得
                this.GetVerticalPos(CsPrinter);
                //水平印字位置を取得
                this.GetHorizontalPos(CsPrinter);
                //ラベルが印字した後で、
                // ラベルの前送りが実行され、用紙が改ページ位置まで進む。
                this.GetFeedAfterPrint(CsPrinter);
                // ラベル印字の用紙段階前に、
                // ラベルの前送りが実行され、用紙が改ページ位置まで進む。
                this.GetFeedBeforePrint(CsPrinter);
                //カットポジションを取得
                this.GetCutPos(CsPrinter);

                return true;
            }
            catch ( Exception e )
            {
                DorroNia.AlertMessageBox.Show(e.Message);
                return false;
            }
        }
        #endregion コンバートメソッド

        #region プリンタ設定

        #region 切り取りの各位置

        /// <summary>
        /// カットの位置を取得
        /// </summary>
        private void GetCutPos(LabelManager2.Printer CsPrinter)
        {
            // Each getter seeds the out value with a VariantWrapper around null. It converts
            // whatever comes back with Convert.ToInt16, which accepts any numeric type within
            // short range.
            object Value = new System.Runtime.InteropServices.VariantWrapper(null);
            CsPrinter.GetParameter("CutPos", out Value);
            this.CutPos = System.Convert.ToInt16(Value);
        }
        /// <summary>
        /// 切り取りの設定
        /// </summary>
        private void SetCutPos(LabelManager2.Printer CsPrinter)
        {
            // The field is passed boxed as an int, and nothing limits it to the short range the
            // getter accepts.
            CsPrinter.SetParameter("CutPos", this.CutPos);
        }

        #endregion 切り取りの各位置
        #region ラベル用紙の状況

        /// <summary>
        /// ラベル印刷前の用紙送り設定を取得（取得は行わない）
        /// </summary>
        private void GetFeedBeforePrint(LabelManager2.Printer CsPrinter)
        {
        }
        /// <summary>
        /// ラベル印刷前に、用紙を進める
        /// </summary>
        private void SetFeedBeforePrint(LabelManager2.Printer CsPrinter)
        {
            // Sends the stored flag, but ConvertCSToULD never refreshes it. A PrinterSettings
            // built by ConvertCSToULD therefore sends false unless the flag was set some other
            // way.
            CsPrinter.SetParameter("FeedBeforePrint", this.FeedBeforePrint);
        }
        /// <summary>
        /// ラベル印刷後の用紙送り設定を取得（取得は行わない）
        /// </summary>
        private void GetFeedAfterPrint(LabelManager2.Printer CsPrinter)
        {
        }
        /// <summary>
        /// ラベル印刷後に、改ページするように設定する
        /// </summary>
        private void SetFeedAfterPrint(LabelManager2.Printer CsPrinter)
        {
            // Same as FeedBeforePrint: written from the field and never read from the printer.
            CsPrinter.SetParameter("FeedAfterPrint", this.FeedAfterPrint);
        }

        #endregion ラベル用紙の状況
        #region 印字位置関係

        /// <summary>
        /// 水平印字位置を取得
        /// </summary>
        private void GetHorizontalPos(LabelManager2.Printer CsPrinter)
        {
			object Value = new System.Runtime.InteropServices.VariantWrapper(null);
			CsPrinter.GetParameter("HorizontalPos", out Value);
            this.HorizontalPos = System.Convert.ToInt16(Value);
        }
        /// <summary>
        /// 水平印字位置を設定
        /// </summary>
        private void SetHorizontalPos(LabelManager2.Printer CsPrinter)
        {
            CsPrinter.SetParameter("HorizontalPos", this.HorizontalPos);
        }
        /// <summary>
        /// 垂直印字位置を取得
        /// </summary>
        private void GetVerticalPos(LabelManager2.Printer CsPrinter)
        {
			object Value = new System.Runtime.InteropServices.VariantWrapper(null);
			CsPrinter.GetParameter("VerticalPos", out Value);
            this.VerticalPos = System.Convert.ToInt16(Value);
        }
        /// <summary>
        /// 垂直印字位置を設定
        /// </summary>
        private void SetVerticalPos(LabelManager2.Printer CsPrinter)
        {
            CsPrinter.SetParameter("VerticalPos", this.VerticalPos);
        }
        #endregion 印字位置関係
        #region バックフィードポジション

        /// <summary>
        /// バックフィドポジションを取得
        /// </summary>
        private void GetBackFeedPos(LabelManager2.Printer CsPrinter)
        {
			object Value = new System.Runtime.InteropServices.VariantWrapper(null);
			CsPrinter.GetParameter("BackFeedPos", out Value);
            this.BackFeedPos = System.Convert.ToInt16(Value);
        }
        /// <summary>
        /// バックフィドポジションを設定
        /// </summary>
        private void SetBackFeedPos(LabelManager2.Printer CsPrinter)
        {
            CsPrinter.SetParameter("BackFeedPos", this.BackFeedPos);
        }
        #endregion バックフィードポジション
        #region 用紙フィードモード

        /// <summary>
        /// 用紙フィードモードを取得
        /// </summary>
        private void GetPaperFeedMode(LabelManager2.Printer CsPrinter)
        {
			object Value = new System.Runtime.InteropServices.VariantWrapper(null);
			CsPrinter.GetParameter("PaperFeedMode", out Value);
            this.PaperFeedMode = System.Convert.ToInt16(Value);
        }
        /// <summary>
        /// 用紙フィードモードを設定
        /// </summary>
        private void SetPaperFeedMode(LabelManager2.Printer CsPrinter)
        {
            CsPrinter.SetParameter("PaperFeedMode", this.PaperFeedMode);
        }
        #endregion 用紙フィードモード
        #region サポートタイプ

        /// <summary>
        /// サポートタイプを取得
        /// </summary>
        private void GetSupportType(LabelManager2.Printer CsPrinter)
        {
			object Value = new System.Runtime.InteropServices.VariantWrapper(null);
			CsPrinter.GetParameter("SupportType", out Value);
            this.SupportType = System.Convert.ToInt16(Value);
        }
        /// <summary>
        /// サポートタイプを設定
        /// </summary>
        private void SetSupportType(LabelManager2.Printer CsPrinter)
        {
            CsPrinter.SetParameter("SupportType", this.SupportType);
        }
        #endregion サポートタイプ
        #region ヘッド温度

        /// <summary>
        /// ヘッド温度を取得
        /// </summary>
        private void GetHeadTemperature(LabelManager2.Printer CsPrinter)
        {
			object Value = new System.Runtime.InteropServices.VariantWrapper(null);
			// The parameter is named HeadTemp while the field is HeadTemperature; the getter and
			// setter both use that parameter name.
			CsPrinter.GetParameter("HeadTemp", out Value);
            this.HeadTemperature = System.Convert.ToInt16(Value);
        }
        /// <summary>
        /// ヘッド温度を設定
        /// </summary>
        private void SetHeadTemperature(LabelManager2.Printer CsPrinter)
        {
            CsPrinter.SetParameter("HeadTemp", this.HeadTemperature);
        }
        #endregion ヘッド温度
        #region 印刷スピード

        /// <summary>
        /// 印刷スピードを取得
        /// </summary>
        private void GetPrintSpeed(LabelManager2.Printer CsPrinter)
        {
			object Value = new System.Runtime.InteropServices.VariantWrapper(null);
			CsPrinter.GetParameter("PrintSpeed", out Value);
            this.PrintSpeed = System.Convert.ToInt16(Value);
        }
        /// <summary>
        /// 印刷スピードを設定
        /// </summary>
        private void SetPrintSpeed(LabelManager2.Printer CsPrinter)
        {
            CsPrinter.SetParameter("PrintSpeed", this.PrintSpeed);
        }
        #endregion 印刷スピード
        #region 基本プリンタ情報

        /// <summary>
        /// 基本情報（スタンダト）を取得
        /// </summary>
        private void GetStdOptions(LabelManager2.Printer CsPrinter)
        {
            object Value;
            Value = new System.Runtime.InteropServices.VariantWrapper(null);
            // Each flag is unboxed with (bool), so the printer must return a boxed Boolean. Any
            // other type throws InvalidCastException, which ConvertCSToULD reports.
            CsPrinter.GetParameter("VAR_FIELDS_ONLY", out Value);
            bool blvariableprint = (bool)Value;

            // A fresh VariantWrapper is assigned before every call, because the previous call
            // replaced Value with its result.
            Value = new System.Runtime.InteropServices.VariantWrapper(null);
            CsPrinter.GetParameter("DIRECT_THERMAL", out Value);
            bool bldirectthermal = (bool)Value;

            Value = new System.Runtime.InteropServices.VariantWrapper(null);
            CsPrinter.GetParameter("PEEL_OFF", out Value);
            bool blPeelOff = (bool)Value;

            Value = new System.Runtime.InteropServices.VariantWrapper(null);
            CsPrinter.GetParameter("MIRROR", out Value);
            bool blMirror = (bool)Value;

            Value = new System.Runtime.InteropServices.VariantWrapper(null);
            CsPrinter.GetParameter("CHECK_PRINTER", out Value);
            bool blCheckPrinter = (bool)Value;

            Value = new System.Runtime.InteropServices.VariantWrapper(null);
            CsPrinter.GetParameter("OVERLAY_INVERTED", out Value);
            bool blReversePrint = (bool)Value;

            Value = new System.Runtime.InteropServices.VariantWrapper(null);
            CsPrinter.GetParameter("CUTTER", out Value);
            // CUTTER is also passed to GetIntercut, which reads InterCut only when it is on.
            bool blCut = (bool)Value;

            Value = new System.Runtime.InteropServices.VariantWrapper(null);
            CsPrinter.GetParameter("CUT_FINAL_PIECE", out Value);
            // CUT_FINAL_PIECE is read even with the cutter off, but then has no effect on
            // StdOptions.
            bool blCutFinal = (bool)Value;

			// The bits read below are cleared first; the others keep what the file gave.
			this.StdOptions = this.StdOptions & ~0x0DCB;

			//可変印刷
			if (blvariableprint)
			{
				// Example: a file gives StdOptions 0x0025 and the printer reports only MIRROR on.
				// The clear step leaves 0x0024 and the result is 0x0064, keeping 0x0004 and
				// 0x0020.
				this.StdOptions = this.StdOptions | 0x0001; //0000000001(shVariablePrint)
			}

			//直接感熱
			if (bldirectthermal)
			{
				this.StdOptions = this.StdOptions | 0x0002; //0000000010 (shDirectThermal)
			}

			//剥離
			if (blPeelOff)
			{
				this.StdOptions = this.StdOptions | 0x0008; //0000001000 (shtear)
			}

			//ミラー
			if (blMirror)
			{
				this.StdOptions = this.StdOptions | 0x0040; //0001000000 (shDoMirror)
			}

			//プリンターチェック
			if (blCheckPrinter)
			{
				this.StdOptions = this.StdOptions | 0x0080; //0010000000 (shCheckPrinter)
			}

			//反転印字
			if (blReversePrint)
			{
				this.StdOptions = this.StdOptions | 0x0100; //0100000000 (shReversePrint)
			}

			//カッター
			if (blCut)
			{
				// 0x0800 is added only with the cutter on, so CUT_FINAL_PIECE alone leaves that
				// bit cleared.
				this.StdOptions = this.StdOptions | 0x0400; //10000000000 (shUseCutter)

                //最後の帳票を切断する
                if (blCutFinal)
                {
                    this.StdOptions = this.StdOptions | 0x0800;
                }
			}

            //インターカットパラメータを取得
            this.GetIntercut(CsPrinter, blCut);
        }

        /// <summary>
        /// 基本情報（スタンダト）をセット
        /// </summary>
        private void SetStdOptions(LabelManager2.Printer CsPrinter)
        {
			//印刷(ラベル)フォーマットとセットアップの一部を可変印刷にするかどうか。
			bool blVARFIELDSONLY = (this.StdOptions & 0x0001) == 0x0001;
			// Each of the twelve bits from 0x0001 to 0x0800 becomes one Boolean parameter, whether
			// set or not. For example, 0x0064 turns on RIBBON_SAVER, ROT180 and MIRROR and turns
			// the other nine off.
			CsPrinter.SetParameter("VAR_FIELDS_ONLY", blVARFIELDSONLY);

			//直接感熱
			bool blDIRECTTHERMAL = (this.StdOptions & 0x0002) == 0x0002;
			CsPrinter.SetParameter("DIRECT_THERMAL", blDIRECTTHERMAL);

			//リボンセーバー
			bool blRIBBONSAVER = (this.StdOptions & 0x0004) == 0x0004;
			// RIBBON_SAVER, TEAR_OFF, ROT180 and SUPPRESS_BACKFEED are written but not read back,
			// so their bits come only from the stored StdOptions.
			CsPrinter.SetParameter("RIBBON_SAVER", blRIBBONSAVER);

			//剥離
			bool blPEELOFF = (this.StdOptions & 0x0008) == 0x0008;
			CsPrinter.SetParameter("PEEL_OFF", blPEELOFF);

			//取り除く
			bool blTEAROFF = (this.StdOptions & 0x0010) == 0x0010;
			CsPrinter.SetParameter("TEAR_OFF", blTEAROFF);

			//180度回転
			bool blROT180 = (this.StdOptions & 0x0020) == 0x0020;
			CsPrinter.SetParameter("ROT180", blROT180);

			//反転印字
			bool blMIRROR = (this.StdOptions & 0x0040) == 0x0040;
			CsPrinter.SetParameter("MIRROR", blMIRROR);

			//プリンターを確認する
			bool blCHECKPRINTER = (this.StdOptions & 0x0080) == 0x0080;
			CsPrinter.SetParameter("CHECK_PRINTER", blCHECKPRINTER);

			//反転印刷
			bool blOVERLAYINVERTED = (this.StdOptions & 0x0100) == 0x0100;
			CsPrinter.SetParameter("OVERLAY_INVERTED", blOVERLAYINVERTED);

			//バックフィードを抑止する
			bool blSUPPRESSBACKFEED = (this.StdOptions & 0x0200) == 0x0200;
			CsPrinter.SetParameter("SUPPRESS_BACKFEED", blSUPPRESSBACKFEED);

			//切断
			bool blCUTTER = (this.StdOptions & 0x0400) == 0x0400;
			// Here 0x0800 is written on its own, without regard to 0x0400. A stored 0x0800 without
			// 0x0400 therefore sends CUT_FINAL_PIECE on with CUTTER off.
			CsPrinter.SetParameter("CUTTER", blCUTTER);

			//最後の帳票を切断する
			bool blCUTFINALPIECE = (this.StdOptions & 0x0800) == 0x0800;
			CsPrinter.SetParameter("CUT_FINAL_PIECE", blCUTFINALPIECE);
        }

        # region インターカットの情報

        /// <summary>
        /// インターカットのタイプを取得
        /// </summary>
        /// <param name="CsPrinter">LabelManager2プリンタ</param>
        /// <param name="cutter">カットが指定されているかどうか</param>
        private void GetIntercut(LabelManager2.Printer CsPrinter,bool cutter)
        {
            // With the cutter off, StdIntercut keeps its previous value.
            if (cutter)
            {
                object Value = new System.Runtime.InteropServices.VariantWrapper(null);
                CsPrinter.GetParameter("InterCut", out Value);
                // The (int) cast unboxes, so it needs a boxed Int32. A short or other numeric type
                // throws InvalidCastException, unlike the Convert.ToInt16 used by the other
                // getters.
                this.StdIntercut = (int)Value;
            }
        }
        #endregion インターカットの情報
        #endregion 基本プリンタ情報


        #endregion プリンタ設定
    }
}
