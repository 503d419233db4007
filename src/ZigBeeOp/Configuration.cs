/*
 * Holds the program's settings and data lists and stores them as XML. Save serializes the whole
 * object with XmlSerializer. Load deserializes into a temporary instance and copies each property
 * onto the existing one. Members marked XmlIgnore stay out of the main file: the ZigBee address
 * list goes to its own file through ReloadZigbeeDB and SaveZigbeeDB, and the tab lists are rebuilt
 * on load from the file names in FileTagList. The path-based overloads wrap the reader and writer
 * ones, the parameterless ones use HelpFunction's default path, and exceptions inside their try
 * blocks come back as false.
 */
using System;
using System.Collections;
using ZigBeeOp.Data;

using System.Xml;
using System.Xml.Serialization;

using System.IO;

namespace ZigBeeOp
{
    public class Configuration
    {
        /// <summary>
        /// The name has no directory part, so the address database file does not follow the path
        /// given to Load or Save.
        /// </summary>
        const string ZigBeeDBFileName = "ZigBeeAddrDB.xml";

        #region INSTANCE DATA
        BaseList mRuleDataList = new BaseList();
        public BaseList RuleDataList
        {
            get { return mRuleDataList; }
            set { mRuleDataList = value; }
        }

        BaseList mZigBeeDB = new BaseList();
        /// <summary>
        /// XmlIgnore keeps this list out of the main configuration XML; it is read and written only
        /// through ZigBeeDBFileName.
        /// </summary>
        [XmlIgnore]
        public BaseList ZigBeeDB
        {
            get { return mZigBeeDB; }
            set { mZigBeeDB = value; }
        }

        LogWindowOptions mLogWindowOptions = new LogWindowOptions();

        public LogWindowOptions LogWindowOptions
        {
            get { return mLogWindowOptions; }
            set { mLogWindowOptions = value; }
        }

        /// <summary>
        /// These are public fields rather than wrapped members, but XmlSerializer reads and writes
        /// public fields too, so both are part of the saved file.
        /// </summary>
        public LogFileOptions LogFile = new LogFileOptions();
        public WebInterfaceOptions WebInterfaceOption = new WebInterfaceOptions();
        #endregion

        #region APPLICATION DATA
        Options mOptions = new Options();
        public Options Options
        {
            get { return mOptions; }
            set { mOptions = value; }
        }

        ViewStatus mViewStatus = new ViewStatus();
        public ViewStatus ViewStatus
        {
            get { return mViewStatus; }
            set { mViewStatus = value; }
        }

        CommonData mInstanceData = new CommonData();

        public CommonData InstanceData
        {
            get { return mInstanceData; }
            set { mInstanceData = value; }
        }

        BaseList mSendDataList = new BaseList();
        public BaseList SendDataList
        {
            get { return mSendDataList; }
            set { mSendDataList = value; }
        }

        BaseList mLinkDataList = new BaseList();
        public BaseList LinkDataList
        {
            get { return mLinkDataList; }
            set { mLinkDataList = value; }
        }

        BaseList mRecvDataList = new BaseList();
        /// <summary>
        /// Not serialized, so Load replaces this with the newly constructed list of the
        /// deserialized instance.
        /// </summary>
        [XmlIgnore]
        public BaseList RecvDataList
        {
            get { return mRecvDataList; }
            set { mRecvDataList = value; }
        }

        private ArrayList mTabDataList = new ArrayList();
        /// <summary>
        /// Not serialized; Load rebuilds it from FileTagList, one BaseList for each file that
        /// loads, in the same order.
        /// </summary>
        [XmlIgnore]
        public ArrayList TabDataList
        {
            get { return mTabDataList; }
            set { mTabDataList = value; }
        }

        ArrayList mFileTagList = new ArrayList();

        /// <summary>
        /// Serialized as an element named FileTagList holding string items; each entry is a file
        /// name that Load opens with BaseList.LoadFromFile.
        /// </summary>
        [XmlArray("FileTagList"), XmlArrayItem(typeof(string))]
        public ArrayList FileTagList
        {
            get { return mFileTagList; }
            set { mFileTagList = value; }
        }

        QuickLinkListData mQuickLinkListData = new QuickLinkListData();
        QuickLinkData mQuickLink = new QuickLinkData();

        public QuickLinkListData QuickLinkListData
        {
            get { return mQuickLinkListData; }
            set { mQuickLinkListData = value; }
        }
        /// <summary>
        /// Forwards to the QuickLink member of mQuickLink, so the wrapper object is never replaced,
        /// only its content; the serializer sees this property, not the private field.
        /// </summary>
        public LinkData QuickLink
        {
            get { return mQuickLink.QuickLink; }
            set { mQuickLink.QuickLink = value; }
        }

        private BaseList mSymbolList = new BaseList();
        public BaseList SymbolList
        {
            get { return mSymbolList; }
            set { mSymbolList = value; }
        } 

        #endregion

        public bool Load(XmlReader reader)
        {
            bool OK = false;

            try
            {
                // Deserializing into a separate instance and then copying the properties keeps
                // this object's identity, so code already holding a reference to it sees the new
                // values.
                XmlSerializer s = new XmlSerializer(typeof(Configuration));
                Configuration temp = (Configuration)s.Deserialize(reader);

                //INSTANCE DATA
                this.FileTagList = temp.FileTagList;
                this.InstanceData = temp.InstanceData;
                this.LinkDataList = temp.LinkDataList;
                this.Options = temp.Options;
                this.QuickLink = temp.QuickLink;
                this.QuickLinkListData = temp.QuickLinkListData;
                this.RecvDataList = temp.RecvDataList;
                this.RuleDataList = temp.RuleDataList;
                this.SendDataList = temp.SendDataList;
                this.ViewStatus = temp.ViewStatus;
                this.LogWindowOptions = temp.LogWindowOptions;
                this.LogFile = temp.LogFile;
                // Cleared rather than copied, because the deserialized instance never fills
                // TabDataList; the loop below rebuilds it.
                this.TabDataList.Clear();
                this.WebInterfaceOption = temp.WebInterfaceOption;

                // Walks backwards so RemoveAt(i) only shifts entries already visited. Tabs are
                // therefore added last to first, and Reverse restores file order: for tags a, b, c
                // where b fails, the loop adds c, removes b, adds a, giving [c, a], reversed to
                // [a, c], which matches FileTagList [a, c].
                for (int i = FileTagList.Count - 1; i >= 0; i--)
                {
                    BaseList list = new BaseList();

                    if (list.LoadFromFile(FileTagList[i].ToString()))
                        this.mTabDataList.Add(list);
                    else
                        FileTagList.RemoveAt(i);
                }

                this.mTabDataList.Reverse();
                OK = true;
            }
            catch (Exception)
            {
                // Any exception from deserializing or from a tab file ends here as false;
                // properties copied before it stay replaced.
                OK = false;
            }

            return OK;
        }

        /// <summary>
        /// Returns false when the file is absent, reading throws or Load(reader) fails to parse it.
        /// </summary>
        public bool Load(string filename)
        {
            if (!File.Exists(filename))
            {
                return false;
            }
            bool OK;
            try
            {
                XmlReader reader = XmlReader.Create(filename);
                OK = Load(reader);

                // The address database is reloaded even when Load(reader) returned false, and its
                // own outcome does not change OK.
                ReloadZigbeeDB();

                reader.Close();
            }
            catch (Exception)
            {
                return false;
            }
            return OK;
        }

        public bool Load()
        {
            return Load(HelpFunction.GetDefaultConfigFilePath());
        }

        public bool Save(XmlWriter writer)
        {
            bool OK = false;

            try
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // its default xsi and xsd declarations to the root element.
                ns.Add(String.Empty, String.Empty);

                XmlSerializer s = new XmlSerializer(typeof(Configuration));
                s.Serialize(writer, this, ns);
                OK = true;
            }
            catch (Exception)
            {
                OK = false;
            }

            return OK;
        }

        public bool Save(string filename)
        {
            bool OK = false;

            // Only an empty name is rejected here; a null name throws from Length because this
            // check sits outside the try.
            if (filename.Length == 0)
                return OK;

            // Tab indentation, no XML declaration, and each attribute on its own line.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "\t";
            settings.OmitXmlDeclaration = true;
            settings.NewLineOnAttributes = true;

            try
            {
                XmlWriter writer = XmlWriter.Create(filename, settings);
                OK = Save(writer);
                // Flush and Close run even when Save(writer) returned false, since it reports
                // failure without throwing.
                writer.Flush();
                writer.Close();

                // Runs only after the main file is closed and only if nothing threw; its outcome
                // does not change OK.
                SaveZigbeeDB();
            }
            catch (Exception)
            {
                OK = false;
            }

            return OK;
        }

        public bool Save()
        {
            return Save(HelpFunction.GetDefaultConfigFilePath());
        }

        /// <summary>
        /// Both methods use the same list object and fixed file name and drop whatever LoadFromFile
        /// or SaveToFile returns, so callers cannot tell whether the database file was read or
        /// written.
        /// </summary>
        public void ReloadZigbeeDB()
        {
            mZigBeeDB.LoadFromFile(ZigBeeDBFileName);
        }
        public void SaveZigbeeDB()
        {
            mZigBeeDB.SaveToFile(ZigBeeDBFileName);
        }
    }
}
