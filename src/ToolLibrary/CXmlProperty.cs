namespace ToolLibrary
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    //--------------------------------------------------
    // XMLファイル制御
    //--------------------------------------------------
    class CXmlProperty
    {
        /// <summary>
        /// Reads and writes values in an XML file shaped root / tag1 [/ tag2], where an element is
        /// picked by one attribute: sKeyName equal to sAttribute. Each call loads and saves the
        /// whole file, and nothing is cached between calls.
        /// </summary>
        private string sFileName;

        /// <summary>
        /// XMLファイル名
        /// </summary>
        public string FileName
        {
            get
            {
                return sFileName;
            }
            set
            {
                sFileName = value;
            }
        }

        /// <summary>
        /// XMLファイルに書き込みする
        /// 例）<b id="id001">タグ値</b>
        /// タグ値を“タグ値”に書き換えたい場合
        ///		<b id="id001">タグ値</b> = SetProperty("root", "b", "id", "id001", "タグ値");
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ名
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="sData">
        /// 書き込む値
        /// </param>
        /// <returns></returns>
        public bool SetProperty(string sRootTag, string sTag1, string sKeyName, string sAttribute, string sData)
        {
            // An empty sTag2 means the element sits directly under the root.
            return SetProperty(sRootTag, sTag1, "", sKeyName, sAttribute, sData);
        }

        /// <summary>
        /// XMLファイルに書き込みする
        /// 例）<b id="id001">タグ値</b>
        /// タグ値を“12345”に書き換えたい場合
        ///		<b id="id001">タグ値</b> = SetProperty("root", "b", "id", "id001", "12345");
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ名
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="iData">
        /// 書き込む値
        /// </param>
        /// <returns></returns>
        public bool SetProperty(string sRootTag, string sTag1, string sKeyName, string sAttribute, int iData)
        {
            return SetProperty(sRootTag, sTag1, "", sKeyName, sAttribute, iData);
        }

        /// <summary>
        /// XMLファイルに書き込みする
        /// 例１）<b id="id001">タグ値</b>
        /// タグ値を“123.45”に書き換えたい場合
        ///		<b id="id001">タグ値</b> = SetProperty("root", "b", "id", "id001", "123.45"); 
        ///	例２）<a id="id111">
        ///				<b id="id222">タグ値</b>
        ///			</a>
        /// タグ値を"678.90"に書き換えたい場合
        ///		<b id="id222">タグ値</b> = SetProperty("root", "a", "b", "id", "id222", "678.90");
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ名
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="dData">
        /// 書き込む値
        /// </param>
        /// <returns></returns>
        public bool SetProperty(string sRootTag, string sTag1, string sKeyName, string sAttribute, double dData)
        {
            return SetProperty(sRootTag, sTag1, "", sKeyName, sAttribute, dData);
        }

        /// <summary>
        /// XMLファイルに書き込みする
        /// 例）<b id="id001">タグ値</b>
        /// タグ値を“123456”に書き換えたい場合
        ///		<b id="id001">タグ値</b> = SetProperty("root", "b", "id", "id001", 123456.0f);
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ名
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="fData">
        /// 書き込む値
        /// </param>
        /// <returns></returns>
        public bool SetProperty(string sRootTag, string sTag1, string sKeyName, string sAttribute, float fData)
        {
            return SetProperty(sRootTag, sTag1, "", sKeyName, sAttribute, fData);
        }

        /// <summary>
        /// XMLファイルに書き込みする
        /// 例）<b id="id001">タグ値</b>
        /// タグ値を“true”に書き換えたい場合
        ///		<b id="id001">タグ値</b> = SetProperty("root", "b", "id", "id001", true);
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ名
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="bData">
        /// 書き込む値
        /// </param>
        /// <returns></returns>
        public bool SetProperty(string sRootTag, string sTag1, string sKeyName, string sAttribute, bool bData)
        {
            return SetProperty(sRootTag, sTag1, "", sKeyName, sAttribute, bData);
        }

        public bool SetProperty(string sRootTag, string sTag1, string sTag2, string sKeyName, string sAttribute, int iData)
        {
            return SetProperty(sRootTag, sTag1, sTag2, sKeyName, sAttribute, iData.ToString());
        }

        public bool SetProperty(string sRootTag, string sTag1, string sTag2, string sKeyName, string sAttribute, double dData)
        {
            // Values are written with ToString() in the current culture, and the typed GetProperty
            // overloads parse with the current culture too. A file therefore reads back correctly
            // only under a culture with the same number format.
            return SetProperty(sRootTag, sTag1, sTag2, sKeyName, sAttribute, dData.ToString());
        }

        public bool SetProperty(string sRootTag, string sTag1, string sTag2, string sKeyName, string sAttribute, float fData)
        {
            return SetProperty(sRootTag, sTag1, sTag2, sKeyName, sAttribute, fData.ToString());
        }

        public bool SetProperty(string sRootTag, string sTag1, string sTag2, string sKeyName, string sAttribute, bool bData)
        {
            // bool.ToString() gives "True" or "False", and Convert.ToBoolean reads either back
            // regardless of case.
            return SetProperty(sRootTag, sTag1, sTag2, sKeyName, sAttribute, bData.ToString());
        }

        /// <summary>
        /// Updates every matching element, or appends a new one when none matches, then saves.
        /// Returns false for an empty file name or tag, for a file that cannot be loaded or has
        /// another root, and for any exception while editing or saving.
        /// </summary>
        public bool SetProperty(string sRootTag, string sTag1, string sTag2, string sKeyName, string sAttribute, string sData)
        {
            if (sFileName == "") return false;
            if (sRootTag == "" || sTag1 == "") return false;

            // Starts from a bare root, so a missing file is created on save.
            XDocument xDoc = new XDocument(new XElement(sRootTag));
            if (File.Exists(sFileName))
            {
                try
                {
                    xDoc = XDocument.Load(sFileName);
                }
                catch (Exception)
                {
                    // An unreadable file is left as it is and nothing is written.
                    return false;
                }
            }

            // The same holds when the file's root has another name.
            if (xDoc.Element(sRootTag) == null)
            {
                return false;
            }

            bool bFlag = false;
            try
            {
                // Every element with this name and a matching attribute gets the value, so
                // duplicates stay in step.
                if (xDoc.Element(sRootTag).Element(sTag1) != null)
                {
                    if (sTag2 == "")
                    {
                        foreach (XElement xElement in xDoc.Element(sRootTag).Elements(sTag1))
                        {
                            if (xElement.Attribute(sKeyName) != null)
                            {
                                if (xElement.Attribute(sKeyName).Value == sAttribute)
                                {
                                    // Setting Value replaces all content of the element, including
                                    // nested elements, with one text node.
                                    xElement.Value = sData;
                                    bFlag = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Only the first sTag1 element is searched. sTag2 children under later
                        // sTag1 siblings are ignored.
                        foreach (XElement xElement in xDoc.Element(sRootTag).Element(sTag1).Elements(sTag2))
                        {
                            if (xElement.Attribute(sKeyName) != null)
                            {
                                if (xElement.Attribute(sKeyName).Value == sAttribute)
                                {
                                    xElement.Value = sData;
                                    bFlag = true;
                                }
                            }
                        }
                    }

                    // When nothing matched, a new element carrying the attribute is appended,
                    // under the root or under the first sTag1.
                    if (!bFlag)
                    {
                        if (sTag2 == "")
                        {
                            xDoc.Element(sRootTag).Add(new XElement(sTag1, sData, new XAttribute(sKeyName, sAttribute)));
                        }
                        else
                        {
                            xDoc.Element(sRootTag).Element(sTag1).Add(new XElement(sTag2, sData, new XAttribute(sKeyName, sAttribute)));
                        }
                    }
                }
                else
                {
                    // When sTag1 is missing it is created. With sTag2 the attribute goes on the
                    // inner element and sTag1 gets none.
                    if (sTag2 == "")
                    {
                        // The root was checked above, so the first element is the root.
                        xDoc.Elements().First().Add(new XElement(
                                    sTag1,
                                    new XAttribute(sKeyName, sAttribute),
                                    new XText(sData)));
                    }
                    else
                    {
                        xDoc.Elements().First().Add(new XElement(
                                    sTag1,
                                    new XElement(
                                        sTag2,
                                        new XAttribute(sKeyName, sAttribute),
                                        new XText(sData))));
                    }
                }
                // Nothing is written unless every edit above succeeded.
                xDoc.Save(sFileName);
            }
            catch (Exception)
            {
                sData = "";       // 出力値初期化
                return false;
            }

            return true;
        }

        /// <summary>
        /// 設定ファイル読み込み
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="sData">
        /// 取得した値（string）
        /// </param>
        /// <returns></returns>
        public bool GetProperty(string sRootTag, string sTag1, string sKeyName, string sAttribute, ref string sData)
        {
            return GetProperty(sRootTag, sTag1, "", sKeyName, sAttribute, ref sData);
        }

        /// <summary>
        /// 設定ファイル読み込み
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="iData">
        /// 取得した値（int型）
        /// </param>
        /// <returns></returns>
        public bool GetProperty(string sRootTag, string sTag1, string sKeyName, string sAttribute, ref int iData)
        {
            return GetProperty(sRootTag, sTag1, "", sKeyName, sAttribute, ref iData);
        }

        /// <summary>
        /// 設定ファイル読み込み
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="dData">
        /// 取得した値（double型）
        /// </param>
        /// <returns></returns>
        public bool GetProperty(string sRootTag, string sTag1, string sKeyName, string sAttribute, ref double dData)
        {
            return GetProperty(sRootTag, sTag1, "", sKeyName, sAttribute, ref dData);
        }

        /// <summary>
        /// 設定ファイル読み込み
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="fData">
        /// 取得した値（float型）
        /// </param>
        /// <returns></returns>
        public bool GetProperty(string sRootTag, string sTag1, string sKeyName, string sAttribute, ref float fData)
        {
            return GetProperty(sRootTag, sTag1, "", sKeyName, sAttribute, ref fData);
        }

        /// <summary>
        /// 設定ファイル読み込み
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="bData">
        /// 取得した値（bool型）
        /// </param>
        /// <returns></returns>
        public bool GetProperty(string sRootTag, string sTag1, string sKeyName, string sAttribute, ref bool bData)
        {
            return GetProperty(sRootTag, sTag1, "", sKeyName, sAttribute, ref bData);
        }

        /// <summary>
        /// 設定ファイル読み込み
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sTag2">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="iData">
        /// 取得した値（int型）
        /// </param>
        /// <returns></returns>
        public bool GetProperty(string sRootTag, string sTag1, string sTag2, string sKeyName, string sAttribute, ref int iData)
        {
            string sData = "";
            try
            {
                if (GetProperty(sRootTag, sTag1, sTag2, sKeyName, sAttribute, ref sData))
                {
                    // Convert.ToInt32 throws on empty or non-numeric text, and the catch turns
                    // that into false. On any failure iData keeps the caller's value, so it can be
                    // preset to a default.
                    iData = Convert.ToInt32(sData);
                    return true;
                }
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 設定ファイル読み込み
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sTag2">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="dData">
        /// 取得した値（double型）
        /// </param>
        /// <returns></returns>
        public bool GetProperty(string sRootTag, string sTag1, string sTag2, string sKeyName, string sAttribute, ref double dData)
        {
            string sData = "";
            try
            {
                if (GetProperty(sRootTag, sTag1, sTag2, sKeyName, sAttribute, ref sData))
                {
                    // As with int, dData keeps its value when the text is missing or does not
                    // parse.
                    dData = Convert.ToDouble(sData);
                    return true;
                }
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 設定ファイル読み込み
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sTag2">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="fData">
        /// 取得した値（float型）
        /// </param>
        /// <returns></returns>
        public bool GetProperty(string sRootTag, string sTag1, string sTag2, string sKeyName, string sAttribute, ref float fData)
        {
            string sData = "";
            try
            {
                if (GetProperty(sRootTag, sTag1, sTag2, sKeyName, sAttribute, ref sData))
                {
                    fData = Convert.ToSingle(sData);
                    return true;
                }
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 設定ファイル読み込み
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sTag2">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="bData">
        /// 取得した値（bool型）
        /// </param>
        /// <returns></returns>
        public bool GetProperty(string sRootTag, string sTag1, string sTag2, string sKeyName, string sAttribute, ref bool bData)
        {
            string sData = "";
            try
            {
                if (GetProperty(sRootTag, sTag1, sTag2, sKeyName, sAttribute, ref sData))
                {
                    // As with int, bData keeps its value when the text is missing or does not
                    // parse.
                    bData = Convert.ToBoolean(sData);
                    return true;
                }
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 設定ファイル読み込み
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <param name="sTag2">
        /// タグ名
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性の値
        /// </param>
        /// <param name="sData">
        /// 取得した値（string型）
        /// </param>
        /// <returns></returns>
        public bool GetProperty(string sRootTag, string sTag1, string sTag2, string sKeyName, string sAttribute, ref string sData)
        {
            // Returns false when the file name or a tag is empty or the file does not exist. In
            // those cases sData is left as passed.
            if (sFileName == "") return false;
            if (sRootTag == "" || sTag1 == "") return false;

            try
            {
                XDocument xDoc = new XDocument(new XElement(sRootTag));
                if (File.Exists(sFileName))
                {
                    try
                    {
                        xDoc = XDocument.Load(sFileName);
                    }
                    catch (Exception)
                    {
                        // An unreadable file reads as a bare root, so the lookups find nothing.
                        xDoc = new XDocument(new XElement(sRootTag));
                    }
                }
                else return false;

                if (sTag2 == "")
                {
                    // A root with another name makes Element return null. The exception is caught,
                    // and false is returned with sData empty.
                    var tagGet = from xElements in xDoc.Element(sRootTag).Elements(sTag1)
                                 select xElements;
                    sData = "";
                    bool bAns = false;
                    // With duplicates, the last matching element wins.
                    foreach (XElement xElement in tagGet)
                    {
                        if (xElement.Attribute(sKeyName) != null)
                        {
                            if (xElement.Attribute(sKeyName).Value == sAttribute)
                            {
                                sData = xElement.Value;
                                bAns = true;
                            }
                        }
                    }
                    if (bAns == false) return false;
                }
                else
                {
                    // Only the first sTag1 element is searched. A missing sTag1 throws and ends in
                    // the catch.
                    var tagGet = from xElements in xDoc.Element(sRootTag).Element(sTag1).Elements(sTag2)
                                 select xElements;
                    sData = "";
                    bool bAns = false;
                    // As in the one-level branch, no match returns false.
                    foreach (XElement xElement in tagGet)
                    {
                        if (xElement.Attribute(sKeyName) != null)
                        {
                            if (xElement.Attribute(sKeyName).Value == sAttribute)
                            {
                                sData = xElement.Value;
                                bAns = true;
                            }
                        }
                    }
                    if (bAns == false) return false;
                }
            }
            catch (Exception)
            {
                sData = "";     // 出力値初期化
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定されたルートタグを削除する
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ名
        /// </param>
        /// <returns></returns>
        public bool DelProperty(string sRootTag)
        {
            return DelProperty(sRootTag, "", "");
        }

        /// <summary>
        /// 指定されたルートタグ，子タグを削除する
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ名
        /// </param>
        /// <param name="sTag1">
        /// タグ名
        /// </param>
        /// <returns></returns>
        public bool DelProperty(string sRootTag, string sTag1)
        {
            // Removes every sTag1 element under the root, whatever its attributes.
            return DelProperty(sRootTag, sTag1, "", "", "");
        }

        /// <summary>
        /// 指定されたルートタグ，子タグを削除する
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ名
        /// </param>
        /// <param name="sTag1">
        /// タグ名（親）
        /// </param>
        /// <param name="sTag2">
        /// タグ名（子）
        /// </param>
        /// <returns></returns>
        public bool DelProperty(string sRootTag, string sTag1, string sTag2)
        {
            // Removes every sTag2 child of the first sTag1 element.
            return DelProperty(sRootTag, sTag1, sTag2, "", "");
        }

        /// <summary>
        /// 指定されたルートタグ，子タグを削除する
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ名
        /// </param>
        /// <param name="sTag1">
        /// タグ名（親）
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性
        /// </param>
        /// <returns></returns>
        public bool DelProperty(string sRootTag, string sTag1, string sKeyName, string sAttribute)
        {
            // Removes only the sTag1 elements whose sKeyName attribute equals sAttribute.
            return DelProperty(sRootTag, sTag1, "", sKeyName, sAttribute);
        }

        /// <summary>
        /// 指定されたルートタグ，子タグを削除する
        /// </summary>
        /// <param name="sRootTag">
        /// ルートタグ名
        /// </param>
        /// <param name="sTag1">
        /// タグ名（親）
        /// </param>
        /// <param name="sTag2">
        /// タグ名（子）
        /// </param>
        /// <param name="sKeyName">
        /// 属性名
        /// </param>
        /// <param name="sAttribute">
        /// 属性
        /// </param>
        /// <returns></returns>
        public bool DelProperty(string sRootTag, string sTag1, string sTag2, string sKeyName, string sAttribute)
        {
            // Unlike SetProperty, an empty sTag1 is not rejected here; it is checked below.
            if (sFileName == "") return false;
            if (sRootTag == "") return false;

            // A missing file returns false and is not created.
            XDocument xDoc = new XDocument(new XElement(sRootTag));
            if (File.Exists(sFileName))
            {
                try
                {
                    xDoc = XDocument.Load(sFileName);
                }
                catch (Exception)
                {
                    // An unreadable file is left as it is.
                    return false;
                }
            }
            else return false;

            try
            {
                // An empty key name or value removes by tag alone, ignoring attributes.
                if (sKeyName == "" || sAttribute == "")
                {
                    // Both tags empty returns false. sTag2 given without sTag1 also returns false
                    // below.
                    if (sTag1 == "" && sTag2 == "") return false;

                    if (sTag2 == "")
                    {
                        // ToList takes a snapshot first. Removing elements while the live Elements
                        // sequence is being enumerated would end the loop early.
                        foreach (XElement xElement in xDoc.Element(sRootTag).Elements(sTag1).ToList())
                        {
                            xElement.Remove();
                        }
                    }
                    else if (sTag1 != "" && sTag2 != "")
                    {
                        foreach (XElement xElement in xDoc.Element(sRootTag).Element(sTag1).Elements(sTag2).ToList())
                        {
                            xElement.Remove();
                        }
                    }
                    else return false;
                }
                else
                {
                    if (sTag1 == "" && sTag2 == "") return false;

                    if (sTag2 == "")
                    {
                        foreach (XElement xElement in xDoc.Element(sRootTag).Elements(sTag1).ToList())
                        {
                            if (xElement.Attribute(sKeyName) != null)
                            {
                                if (xElement.Attribute(sKeyName).Value == sAttribute)
                                {
                                    xElement.Remove();
                                }
                            }
                        }
                    }
                    else if (sTag1 != "" && sTag2 != "")
                    {
                        // Only children of the first sTag1 element are examined.
                        foreach (XElement xElement in xDoc.Element(sRootTag).Element(sTag1).Elements(sTag2).ToList())
                        {
                            if (xElement.Attribute(sKeyName) != null)
                            {
                                if (xElement.Attribute(sKeyName).Value == sAttribute)
                                {
                                    xElement.Remove();
                                }
                            }
                        }
                    }
                    else return false;
                }

                // The file is saved even when nothing matched.
                xDoc.Save(sFileName);
            }
            catch (Exception)
            {
                // A root with another name or a missing sTag1 throws inside the try, and the file
                // is left untouched.
                return false;
            }

            return true;
        }

    }
}
