/*
 * Moves a label between a LabelManager2 document and a ULD file. ConvertFrom reads the file as XML
 * into a LabelDocument and lets it fill the given document. ConvertTo lets a new LabelDocument
 * read the document and then writes it out as XML. Both methods report any exception through
 * AlertMessageBox and return false instead of throwing. Both release the document and its
 * application object before returning.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using LabelManager2;
using Converter;


namespace DorroNia
{
	#region 例外、エラーメッセージ表示クラス

	/// <summary>
	/// 例外、エラーメッセージを表示するメソッド
	/// </summary>
	public class AlertMessageBox
	{
		/// <summary>
		/// 表示するかどうか
		/// </summary>
		public static bool	Visible = true;

		/// <summary>
		/// ユーザーにメッセージを知らせるためのメソッド
		/// Visibleが真ならメッセージを表示し、それ以外は、表示しない
		/// </summary>
		public static System.Windows.Forms.DialogResult Show(string Text)
		{
			// When hidden, no box appears and Ignore is returned, so that value is the only sign
			// the message was suppressed.
			if(Visible)
				return System.Windows.Forms.MessageBox.Show(Text);
			else
				//DialogResultのIgnoreはメッセージを出さないときの定数
				return System.Windows.Forms.DialogResult.Ignore;
		}
	}

	#endregion 例外、エラーメッセージ表示クラス

	/// <summary>
	/// ULD帳票コンバートオブジェクト
	/// </summary>
	[Guid("BD81EA38-6BAF-47ca-9BBD-3A4CDB610B78"),
	ComVisible(true)]
	//VB側から使えるようにするには、[ComVisible(true)]属性を付ける
	public class Application
	{

		#region Constructor
		
		public Application()
		{
		}
		#endregion Constructor

		#region Destructor

		
		~Application()
		{

		}

		#endregion

		#region コンバート
		/// <summary>
		/// 指定帳票からコンバートする
		/// </summary>
		/// <param name="FileName">読み込むULDファイル</param>
		/// <param name="CsDoc">LabelManager2ドキュメント</param>
		public bool ConvertFrom(string FileName, LabelManager2.Document CsDoc)
		{
			LabelManager2.Application csApp = CsDoc.Application;
			// A hidden host gets no message boxes from this conversion or from the printer
			// classes, which report through the same static switch.
			DorroNia.AlertMessageBox.Visible = csApp.Visible;
			FileStream fsDoc = null;
			bool bResult = true;
			try
			{
				//ULDDoc変数にシリアライズのための情報を設定する
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(LabelDocument));
                fsDoc = new FileStream(FileName,FileMode.Open);
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				// DTDs are refused and no external resource is resolved, so a file that holds a
				// DTD fails the load and the method returns false.
				readerSettings.DtdProcessing = DtdProcessing.Prohibit;
				readerSettings.XmlResolver = null;
				XmlReader xmlReader = XmlReader.Create(fsDoc, readerSettings);
				LabelDocument ULDDoc = (LabelDocument)xmlSerializer.Deserialize(xmlReader);

				ULDDoc.ConvertULDToCS (CsDoc);


			}
			catch(Exception e)
			{
				DorroNia.AlertMessageBox.Show(e.Message);
				bResult = false;
			}
			if (fsDoc != null)
				fsDoc.Close () ;
			// Released on success and on failure alike, so the caller's document wrapper may not
			// be usable after this call.
			Marshal.ReleaseComObject( CsDoc );
			Marshal.ReleaseComObject( csApp );

			return bResult;
		}
		/// <summary>
		/// 指定帳票にコンバートする
		/// </summary>
		/// <param name="FileName">書き出すULDファイル</param>
		/// <param name="CsDoc">LabelManager2ドキュメント</param>
		public bool ConvertTo(string FileName, LabelManager2.Document CsDoc)
		{
			LabelManager2.Application csApp = CsDoc.Application;
			DorroNia.AlertMessageBox.Visible = csApp.Visible;
			bool bResult = true;
			TextWriter w = null;
			//指定帳票にコンバートする
			try
			{
				LabelDocument ULDDoc = new LabelDocument();

				// The document is read before the file is opened, so a failing read leaves any
				// existing file untouched.
				ULDDoc.ConvertCSToULD (CsDoc);
			
				//ULDDoc変数にシリアライズのための情報を設定する
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(LabelDocument));

				// StreamWriter creates the file or overwrites an existing one.
				w = new StreamWriter(FileName);
				xmlSerializer.Serialize(w, ULDDoc);

			}
			catch(Exception e)
			{
				DorroNia.AlertMessageBox.Show(e.Message);
				bResult = false;
			}
			if (w != null)
				w.Close () ;
			
			Marshal.ReleaseComObject( CsDoc );
			Marshal.ReleaseComObject( csApp );

			return bResult;
		}
		#endregion コンバート
	}
}
