/*
 * Moves a label's objects between this class's typed collections and a LabelManager2 DocObjects,
 * in either direction. For each kind (barcodes, images, OLE objects, shapes, texts) it walks one
 * side's collection, creates or fetches the matching item on the other side, lets that item
 * convert its own properties, then releases the COM reference. Objects outside these five kinds go
 * through OtherObjects, which receives the whole DocObjects. Both methods release the five COM
 * collections they fetch and return true on completion; only the text loop in ConvertULDToCS
 * catches exceptions.
 */
using System;
using LabelManager2;

namespace Converter
{
    /// <summary>
    ///  ULD帳票オブジェクトで使用するオブジェクトを管理するクラス
    /// </summary>
    public class Objects
    {

        #region プロパティ変数
        /// <summary>
        /// ULD帳票で使用するバーコードオジェクト
        /// </summary>
        public BarcodeCollection Barcodes;
        /// <summary>
        /// ULD帳票で使用するイメージオジェクト
        /// </summary>
        public ImageCollection Images;
        /// <summary>
        /// ULD帳票で使用しているOLEオジェクト
        /// </summary>
        public OLEObjectCollection OLEObjects;
        /// <summary>
        /// ULD帳票で使用しているShapeオジェクト
        /// </summary>
        public ShapeCollection Shapes;
        /// <summary>
        /// ULD帳票で使用しているTextオジェクト
        /// </summary>
        public TextCollection Texts;
        /// <summary>
        /// ULD帳票で使用しているサポートされていないオジェクト
        /// (Barcodes、Images、OLEObjects、Shapes、Texts以外)
        /// </summary>
        public OtherObjects OtherObjects;
        #endregion プロパティ変数

        #region コンストラクタ

        /// <summary>
        /// Leaves every collection null; ConvertCSToULD creates only the kinds the document has
        /// items for, and ConvertULDToCS skips any kind still null.
        /// </summary>
        public Objects()
        {

        }
        #endregion コンストラクタ

        #region コンバートメソッド
        /// <summary>
        /// StandardからDocumentへコンバートする
        /// </summary>
        /// <param name="CsObjects">LabelManager2オブジェクトリスト</param>
        public bool ConvertULDToCS(DocObjects CsObjects)
        {
            //csオブジェクト群の取得
            Barcodes csBarcodes = CsObjects.Barcodes;
            // Each collection is fetched once here and released at the end of the method, after
            // OtherObjects has also worked on CsObjects.
            Images csImages = CsObjects.Images;
            OLEObjects csOLEObjects = CsObjects.OLEObjects;
            Shapes csShapes = CsObjects.Shapes;
            Texts csTexts = CsObjects.Texts;

            //バーコードコレクションを設定する
            if (this.Barcodes != null)
            {
                // Null entries are skipped, so the document gets one barcode per non-null entry,
                // added under that entry's name.
                for (int i = 0; i < Barcodes.Count; i++)
                {
                    if (Barcodes[i] != null)
                    {
                        LabelManager2.Barcode csBarcode = csBarcodes.Add(Barcodes[i].Name);
                        Barcodes[i].ConvertULDToCS(csBarcode);
                        // Releasing right after conversion drops each item's COM reference at once
                        // instead of leaving it to garbage collection.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(csBarcode);
                    }
                }
            }
            
            //イメージコレクションを設定する
            if (this.Images != null)
            {
                for (int j = 0; j < Images.Count; j++)
                {
                    if (Images[j] != null)
                    {
                        LabelManager2.Image csImage = csImages.Add(Images[j].Name);
                        // If Add returns null, the entry is passed over with nothing converted or
                        // released.
                        if (csImage != null)
                        {
                            Images[j].ConvertULDToCS(csImage);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(csImage);
                        }
                    }
                }
            }

            //OLEオブジェクトコレクションを設定する
            if (this.OLEObjects != null)
            {
                for (int k = 0; k < OLEObjects.Count; k++)
                {
                    if (OLEObjects[k] != null)
                    {
                        LabelManager2.OLEObject csOLEObject = csOLEObjects.Add(OLEObjects[k].Name);
                        if (csOLEObject != null)
                        {
                            OLEObjects[k].ConvertULDToCS(csOLEObject);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(csOLEObject);
                        }
                    }
                }
            }

            //シェイプコレクション設定
            if (this.Shapes != null)
            {
                for (int l = 0; l < Shapes.Count; l++)
                {
                    if (Shapes[l] != null)
                    {
                        // Each shape receives the whole document Shapes collection rather than an
                        // item created here, so this loop releases no per-item reference.
                        Shapes[l].ConvertULDToCS(csShapes);
                    }
                }
            }
            //テキストコレクションを設定する
            if (this.Texts != null)
            {
                for (int m = 0; m < Texts.Count; m++)
                {

                    if (Texts[m] != null)
                    {
                        LabelManager2.Text csText = null;
                        // Texts are the only kind wrapped in a try: an error in one text is shown
                        // in an alert box and the loop moves on to the next text, whereas an error
                        // in any other loop reaches the caller.
                        try
                        {
                        csText = csTexts.Add(Texts[m].Name);
                        if (csText != null)
                        {

                            Texts[m].ConvertULDToCS(csText);

                        	System.Runtime.InteropServices.Marshal.ReleaseComObject(csText);
                        }
                        }
                        catch(Exception e)
                        {
                            DorroNia.AlertMessageBox.Show (e.Message);
                            // csText is still null if Add threw or returned null, so there is
                            // nothing to release; otherwise the reference taken before the failure
                            // is released.
                            if (csText != null)
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(csText);
                        }
                    }
                }
            }

            //サポートされていないオブジェクトコレクションを設定する
            if (this.OtherObjects != null)
            {
                 // Receives the whole DocObjects because its objects are not reached through any
                 // of the five typed collections.
                 this.OtherObjects.ConvertULDToCS (CsObjects);
            }

                // These releases are unconditional, since the collections were fetched before any
                // loop ran.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(csBarcodes);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(csImages);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(csOLEObjects);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(csShapes);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(csTexts);

                // True is returned even when one or more texts failed to convert.
                return true;
        }
        /// <summary>
        /// DocumentからStandardへコンバートする
        /// </summary>
        /// <param name="CsObjects">LabelManager2オブジェクトリスト</param>
        public bool ConvertCSToULD(DocObjects CsObjects)
        {
            //バーコードコレクションを設定する
            Barcodes csBarcodes = CsObjects.Barcodes;
            //イメージコレクションを設定する
            Images csImages = CsObjects.Images;
            //OLEオブジェクトコレクションを設定する
            OLEObjects csOLEObjects = CsObjects.OLEObjects;
            //シェイプコレクションを設定する
            Shapes csShapes = CsObjects.Shapes;
            //テキストコレクションを設定する
            Texts csTexts = CsObjects.Texts;


            //LabelManager2 csShapes の件数
            int nBarcodes   = csBarcodes.Count;
            // Counts are read once; they bound the loops and are later summed against
            // CsObjects.Count to decide whether OtherObjects is needed.
            int nImages  = csImages.Count;
            int nOLEObjects   = csOLEObjects.Count;
            int nShapes   = csShapes.Count;
            int nTexts   = csTexts.Count;

            //バーコードコレクションセット
            if (0 < nBarcodes)
            {
                // A collection is created only when the document has at least one item of that
                // kind, so a kind with none keeps whatever this object already held, null on a
                // fresh instance.
                this.Barcodes = new BarcodeCollection();
                for (int i = 0; i < nBarcodes; i++)
                {
                    // The empty Barcode is added before fetching, so slot i stays aligned with
                    // document item i + 1 even when the fetched item is null; such a slot remains
                    // a default Barcode.
                    this.Barcodes.Add(new Barcode());
                    // Document collections are indexed from 1, so slot 0 reads Item(1) and the
                    // last slot reads Item(nBarcodes).
                    LabelManager2.Barcode csBarcode = csBarcodes.Item(i + 1);
                    if (csBarcode != null)
                    {
                        this.Barcodes[i].ConvertCSToULD(csBarcode);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(csBarcode);
                    }
                }
            }

            //イメージコレクションセット
            if (0 < nImages)
            {
                this.Images = new ImageCollection();
                for (int i = 0; i < nImages; i++)
                {
                    this.Images.Add(new Image());
                    LabelManager2.Image csImage = csImages.Item(i + 1);
                    if (csImage != null)
                    {
                        this.Images[i].ConvertCSToULD(csImage);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(csImage);
                    }
                }
            }

            //OLEオブジェクトコレクションセット
            if (0 < nOLEObjects)
            {
                this.OLEObjects = new OLEObjectCollection();
                for (int i = 0; i < nOLEObjects; i++)
                {
                    this.OLEObjects.Add(new OLEObject());
                    LabelManager2.OLEObject csOLEObject = csOLEObjects.Item(i + 1);
                    if (csOLEObject != null)
                    {
                        this.OLEObjects[i].ConvertCSToULD(csOLEObject);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(csOLEObject);
                    }
                }
            }

            //シェイプコレクションセット
            if (0 < nShapes)
            {
                this.Shapes = new ShapeCollection();
                for (int i = 0; i < nShapes; i++)
                {
                    this.Shapes.Add(new Shape());
                    // In this direction shapes are fetched one item at a time like the other
                    // kinds, unlike ConvertULDToCS, which hands each shape the whole collection.
                    LabelManager2.Shape csShape = csShapes.Item(i + 1);
                    if (csShape != null)
                    {
                        this.Shapes[i].ConvertCSToULD(csShape);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(csShape);
                    }
                }
            }

            //テキストコレクションセット
            if (0 < nTexts)
            {
                this.Texts = new TextCollection();
                for (int i = 0; i < nTexts; i++)
                {
                    this.Texts.Add(new Text());						

                    LabelManager2.Text csText = csTexts.Item(i + 1);

                    if (csText != null)
                    {
                        this.Texts[i].ConvertCSToULD(csText);

                        System.Runtime.InteropServices.Marshal.ReleaseComObject(csText);
                    }
                }
            }

            // OtherObjects is built only when the document holds more objects than these five
            // counts add up to. For example, 2 barcodes, 1 image, 0 OLE objects, 0 shapes and 3
            // texts against a Count of 7 give 6 < 7, so it is built.
            if (nBarcodes + nImages + nOLEObjects + nShapes + nTexts < CsObjects.Count)
            {
                //サポートされていないオブジェクトコレクションを設定する
                this.OtherObjects = new OtherObjects ();
                // Reads from the whole DocObjects, mirroring how ConvertULDToCS writes these
                // objects back.
                this.OtherObjects.ConvertCSToULD (CsObjects);
            }

            //バーコードコレクション
            if (csBarcodes != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(csBarcodes);
            }
            //イメージコレクション
            if (csImages != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(csImages);
            }
            //OLEオブジェクトコレクション
            if (csOLEObjects != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(csOLEObjects);
            }
            //シェイプコレクション
            if (csShapes != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(csShapes);
            }
            //テキストコレクション
            if (csTexts != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(csTexts);
            }

            // Returns true unconditionally; this method has no catch, so any exception from the
            // loops above reaches the caller.
            return true;
        }
        #endregion コンバートメソッド
    }
}
