/*
 * Loads the data of an installed game for a Windows Forms app and keeps it in shared static lists:
 * language files from the game's language folder, item definitions from the stuff.paq archive
 * unpacked into a temp folder, and the textures those items point to. InitProgram asks for the
 * game folder if none is stored, then runs LoadData. LoadData fills Language, Stuff, StuffType and
 * Texture in that order and reports progress through the Status setter to OnStatusChanged.
 * Translate, GetLang and GetTextureIndex index into those lists, so they need a finished load. The
 * other helpers join paths, read XML nodes and parse numbers, and several of them return empty,
 * zero, null or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Gunrox.Properties;
using ICSharpCode.SharpZipLib.Zip;

namespace Gunrox
{

    static class Program
    {

        #region Vars and Public Vars
        /// <summary>
        /// Static field initializers run in textual order, so Config must be declared before
        /// ACTIVELANG, which reads the stored language index from it when the class is first
        /// touched.
        /// </summary>
        public static Settings Config = new Settings();
        /// <summary>
        /// An index into Language, so it only means something after LoadData. The file order from
        /// Directory.GetFiles decides which language each index points to.
        /// </summary>
        public static int ACTIVELANG = Config.LANGUAGE;
        public const string PackageDir = @"data\package";
        public const string StuffDir = @"data\prototype\-stuff";
        public const string LangPath = @"data\language";
        /// <summary>
        /// Filled by LoadData and searched linearly by GetStuffById and LoadTypes. Each reload
        /// clears it before refilling.
        /// </summary>
        public static List<cStuff> Stuff = new List<cStuff>();
        public static List<string> StuffType = new List<string>();
        public static List<cLanguage> Language = new List<cLanguage>();
        public static List<cTexture> Texture = new List<cTexture>();
        /// <summary>
        /// A 16x16 cut from the GUI sheet, built at the end of LoadData.
        /// </summary>
        public static cTexture tStar;
        #endregion

        #region Start of program

        [STAThread]
        static void Main()
        {
            // Both calls must come before any window is created, which is why they precede
            // Application.Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }

        #endregion

        #region Init Methods

        /// <summary>
        /// Init important variables for program
        /// </summary>
        public static bool InitProgram()
        {
            // An empty stored game folder is the signal to prompt. A folder that was stored
            // earlier is reused without asking.
            if (Config.GAMEDIR.Length == 0)
            {
                //asking for game dir
                FolderBrowserDialog f = new FolderBrowserDialog();
                f.Description = "Please, select game directory:";
                f.ShowNewFolderButton = false;
                // The chosen folder is saved before loading, so it persists even if LoadData later
                // throws.
                if (f.ShowDialog() == DialogResult.OK)
                {
                    Program.Config.GAMEDIR = f.SelectedPath;
                    Program.Config.Save();
                    return LoadData();
                }
                // Cancelling the dialog returns false and loads nothing, leaving all lists as they
                // were.
                return false;
            }
            else
            {
                return LoadData();
            }
        }

        /// <summary>
        /// Main init of all data, stuff, textures and languages
        /// </summary>
        public static bool LoadData()
        {

            #region Load Language
            // Cleared first so a second load does not append duplicate languages.
            Language.Clear();
            // Resolves to GAMEDIR\data\language. A missing folder makes GetFiles throw, and
            // nothing here catches that.
            string[] f = Directory.GetFiles(CombPath(Config.GAMEDIR, LangPath));
            if (f != null)
            {
                for (int i = 0; i < f.Length; i++)
                {
                    // The extension test is case-sensitive, so only files ending in lowercase .xml
                    // are read.
                    if (new FileInfo(f[i]).Extension == ".xml")
                    {
                        // The progress percentage uses integer division over all files, including
                        // skipped ones. For example, i = 3 of 8 files gives 300 / 8 = 37%, and the
                        // last file reports less than 100%.
                        Status = "Loading languages " + ((i * 100) / f.Length).ToString() + "% (" + GetFileName(f[i]) + ")";
                        LoadLanguageFromXML(f[i]);
                    }
                }
            }
            #endregion

            #region Extract stuff.paq to temp directory
            Stuff.Clear();
            // The archive lives at GAMEDIR\data\package\stuff.paq.
            string StuffFileName = CombPath(Config.GAMEDIR, PackageDir, "stuff.paq");
            // If extraction fails, Stuff stays empty, LoadTypes is not run and the texture loop
            // below does nothing. Loading still goes on to the star texture and returns true.
            if (ExtractFile(StuffFileName, TEMPDIR) == true)
            {
                //load from temp directory
                f = Directory.GetFiles(CombPath(TEMPDIR, StuffDir));
                // The extracted item XML files sit under TEMPDIR\data\prototype\-stuff.
                if (f != null)
                {
                    for (int i = 0; i < f.Length; i++)
                    {
                        if (new FileInfo(f[i]).Extension == ".xml")
                        {
                            Status = "Loading stuff " + ((i * 100) / f.Length).ToString() + "% (" + GetFileName(f[i]) + ")";
                            LoadStuffFromXML(f[i]);
                        }
                    }
                }
                //Load all found types
                LoadTypes();
            }
            #endregion

            #region Load Texture
            // Textures are loaded only for items with a non-empty texture path. Each file is
            // loaded once, because LoadTexture skips names already in Texture.
            Texture.Clear();
            for (int i = 0; i < Stuff.Count; i++)
            {
                // The texture is added to Texture before PrecacheTexture runs on the same item.
                if (Stuff[i].texture.Length > 0)
                {
                    Status = "Loading textures " + ((i * 100) / Stuff.Count).ToString() + "% (" + GetFileName(Stuff[i].texture) + ")";
                    LoadTexture(Stuff[i].texture);
                    Stuff[i].PrecacheTexture();
                }
            }
            // Loads gui2.png from the game's GUI screen folder, then Cut replaces its bitmap with
            // the 16x16 region whose top-left pixel is (235, 42).
            tStar = new cTexture(CombPath(Config.GAMEDIR, @"data\texture\gui\screen", "gui2.png"));
            tStar.Cut(235, 42, 16, 16);
            #endregion

            // The extracted temp folder is deleted after this. Any failure to delete is ignored
            // because DeleteDirectory swallows it.
            Status = "Data loading complete";
            // clean up
            DeleteDirectory(TEMPDIR);
            // Reaching the end always returns true. Exceptions from listing folders or opening
            // bitmaps propagate to the caller instead.
            return true;
        }

        /// <summary>
        /// Load texture file from the game data directory, unless it is already loaded
        /// </summary>
        /// <param name="FileName">Texture filename</param> 
        private static bool LoadTexture(string FileName)
        {
            // Returns true both when the texture was already present and when it is added here.
            if (IsTextureLoaded(FileName) == true)
            {
                return true;
            }
            // Texture paths are resolved relative to GAMEDIR\data, for example
            // GAMEDIR\data\texture\x.png.
            Texture.Add(new cTexture(CombPath(Config.GAMEDIR, "data", FileName)));
            return true;
        }


        /// <summary>
        /// Return true if exists loaded texture
        /// </summary>
        /// <param name="texture">Texture filename</param>
        private static bool IsTextureLoaded(string texture)
        {
            // Matching uses only the lowercased file name without its folder, so two textures with
            // the same name in different folders count as one.
            string fn = GetFileName(texture);
            for (int i = 0; i < Texture.Count; i++)
            {
                // TextureName is lowercased in the cTexture constructor, so lowering fn makes this
                // a case-insensitive name match.
                if (Texture[i].TextureName == fn.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Return texture index, if not found - return -1
        /// </summary>
        public static int GetTextureIndex(string texture)
        {
            // Uses the same folder-less, case-insensitive match as IsTextureLoaded. It returns the
            // first matching position.
            string fn = GetFileName(texture);
            for (int i = 0; i < Texture.Count; i++)
            {
                if (Texture[i].TextureName == fn.ToLower())
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Load language xml file
        /// </summary>
        /// <param name="FileName">English.xml , Russian.xml and others</param>
        private static bool LoadLanguageFromXML(string FileName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(FileName);
                doc.Normalize();
                // Takes the document's second child node as the language root, not the first.
                XmlNode node = doc.ChildNodes[1];
                Language.Add(new cLanguage(node));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Load stuff xml-file and add all stuff to list
        /// </summary>
        /// <param name="FileName">Path to XML file</param>
        private static bool LoadStuffFromXML(string FileName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(FileName);
                // Here the first child node is taken as the root, and each element directly under
                // it is one item.
                XmlNode node = doc.ChildNodes[0];
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    XmlNode n = node.ChildNodes[i];
                    if (n.NodeType == XmlNodeType.Element)
                    {
                        // FindNode matches "description" case-insensitively, while
                        // SelectSingleNode below matches "weapontype" exactly.
                        string type = GetStuffType(GetNodeText(FindNode(n, "description")));
                        // skipping notes, because they intersect with normal guns
                        string weapontype = GetNodeText(n.SelectSingleNode("weapontype"));
                        // An item is kept if its type is non-empty and not "note", or if its
                        // weapontype is "mine". For example, "stuff.note" with weapontype "mine"
                        // is kept, but "stuff.note" without it is dropped.
                        if ((type.Length > 0 && type != "note") || weapontype == "mine")
                        {
                            Stuff.Add(new cStuff(n));
                        }
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Return stuff type only, for example, get description = "stuff.weapon" and return "weapon"
        /// </summary>
        public static string GetStuffType(string description)
        {
            string s;
            try
            {
                // "stuff.weapon" gives "weapon" and "a.b.c" gives "b". Text without a dot splits
                // into one part, so [1] throws.
                s = description.Split('.')[1];
            }
            catch
            {
                // Any failure, including a missing dot or a null input, yields an empty string,
                // which LoadStuffFromXML treats as untyped.
                s = string.Empty;
            }
            return s;
        }

        /// <summary>
        /// Load types from all stuffs
        /// </summary>
        public static void LoadTypes()
        {
            Status = "Loading types...";
            for (int i = 0; i < Stuff.Count; i++)
            {
                string s = Stuff[i].type;
                // Contains keeps each type once. StuffType is not cleared by LoadData, so types
                // from earlier loads stay in the list.
                if (s.Length > 0 && !StuffType.Contains(s))
                {
                    StuffType.Add(s);
                }
            }
            // Sorted with the default string comparer, so the list comes out alphabetical.
            StuffType.Sort();
        }
        #endregion

        #region Other Useful methods

        /// <summary>
        /// Translate word into selected language
        /// </summary>
        public static string Translate(string word)
        {
            // Throws if no languages were loaded or if ACTIVELANG points past the end of Language.
            return Language[ACTIVELANG].Translate(word);
        }

        /// <summary>
        /// Return current selected language
        /// </summary>
        public static string GetLang()
        {
            return Language[ACTIVELANG].description;
        }

        /// <summary>
        /// set active language
        /// </summary>
        public static void SetLang(string lang)
        {
            for (int i = 0; i < Language.Count; i++)
            {
                // Languages are matched case-insensitively by their description, and the first
                // match wins.
                if (lang.ToLower() == Language[i].description.ToLower())
                {
                    Program.ACTIVELANG = i;
                    Program.Config.LANGUAGE = Program.ACTIVELANG;
                    Program.Config.Save();
                    return;
                }
            }
            // An unknown name falls back to index 0 and is saved as well, so the stored setting
            // never keeps an unmatched name.
            ACTIVELANG = 0;
            Program.Config.LANGUAGE = Program.ACTIVELANG;
            Program.Config.Save();
        }
        #endregion

        #region Interface events
        #region Declarations
        /// <summary>
        /// Receives each status message as the sender argument, with null event args. Handlers run
        /// synchronously on the thread that is loading.
        /// </summary>
        public static EventHandler OnStatusChanged = null;
        #endregion

        #region Events procedures
        /// <summary>
        /// A write-only property: assigning it only raises OnStatusChanged, and nothing is stored.
        /// </summary>
        private static string Status
        {
            set
            {
                if (OnStatusChanged != null)
                {
                    OnStatusChanged(value, null);
                }
            }
        }
        #endregion
        #endregion

        #region XML System.Xml Methods

        /// <summary>
        ///  2005 only: find xml node, with starting searching from document, not node you have
        /// </summary>
        public static XmlNode FindNodeHard(XmlNode node, string name)
        {
            // Searches the whole owning document, not just the given node, and returns the first
            // element with that tag in document order, or null.
            XmlNodeList nl = node.OwnerDocument.GetElementsByTagName(name);
            if (nl.Count > 0)
            {
                return nl[0];
            }
            return null;
        }

        /// <summary>
        /// Find xml node, by name
        /// </summary>
        public static XmlNode FindNode(XmlNode node, string name)
        {
            // Looks only at direct children, compares names case-insensitively and returns the
            // first match, or null.
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                if (node.ChildNodes[i].Name.ToLower() == name.ToLower())
                {
                    return node.ChildNodes[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Safe select single XML node, returns null on error
        /// </summary>
        /// <param name="node">XML root node</param>
        /// <param name="XPath">XPath to search data</param>
        public static XmlNode SelectSingleNode(XmlNode node, string XPath)
        {
            // An invalid XPath expression is caught here and turned into null.
            try
            {
                return node.SelectSingleNode(XPath);
            }
            catch
            {
                return null;
            }

        }
        #endregion

        #region File system manager

        /// <summary>
        /// Extract paq archive to targetDirectory using FastZip library
        /// </summary>
        public static bool ExtractFile(string zipFileName, string targetDirectory)
        {
            try
            {
                Status = "Extracting file '" + GetFileName(zipFileName) + "'";
                // The status message goes out before the existence check, so a missing archive
                // still reports "Extracting".
                if (!File.Exists(zipFileName))
                    return false;

                FastZipEvents evt = new FastZipEvents();
                FastZip fz = new FastZip(evt);
                // Files already in the target folder are always overwritten, and original file
                // times are not restored.
                fz.ExtractZip(zipFileName, targetDirectory, FastZip.Overwrite.Always, null, "", "", false);

                // The result of OnCompletedFile on the archive name becomes this method's result.
                return evt.OnCompletedFile(zipFileName);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Recomputed on each read as the system temp path plus "gunrox".
        /// </summary>
        public static string TEMPDIR
        {
            get
            {
                return CombPath(Path.GetTempPath(), "gunrox");
            }
        }

        /// <summary>
        /// Return File name from full path to file
        /// </summary>
        public static string GetFileName(string FileName)
        {
            try
            {
                // Gives the last path segment, for example "gui2.png" from
                // "data\texture\gui\gui2.png". A path that FileInfo rejects is returned unchanged.
                return new FileInfo(FileName).Name;
            }
            catch
            {
                return FileName;
            }
        }

        /// <summary>
        /// Only a backslash counts. A trailing forward slash is not detected.
        /// </summary>
        private static bool PathHaveClose(string path)
        {
            if (path.Length == 0)
            {
                return false;
            }
            return path.Substring(path.Length - 1, 1) == @"\";
        }

        private static bool PathHaveOpen(string path)
        {
            if (path.Length == 0)
            {
                return false;
            }
            return path.Substring(0, 1) == @"\";
        }

        /// <summary>
        /// Appends one backslash unless the path already ends with one.
        /// </summary>
        private static string MakePathClose(string path)
        {
            if (!PathHaveClose(path))
            {
                path += @"\";
            }
            return path;
        }

        private static string MakePathOpen(string path)
        {
            if (!PathHaveClose(path))
            {
                path += @"\";
            }
            return path;
        }

        /// <summary>
        /// Removes at most one trailing backslash, so "a\\" becomes "a\".
        /// </summary>
        private static string MakePathNoClose(string path)
        {
            if (PathHaveClose(path))
            {
                path = path.Substring(0, path.Length - 1);
            }
            return path;
        }

        /// <summary>
        /// Removes at most one leading backslash.
        /// </summary>
        private static string MakePathNoOpen(string path)
        {
            if (PathHaveOpen(path))
            {
                path = path.Substring(1, path.Length - 1);
            }
            return path;
        }

        /// <summary>
        /// Combine 2 paths, with auto removing slashes // \
        /// </summary>
        public static string CombPath(string path1, string path2)
        {
            // remove special slashes
            string p1 = MakePathNoOpen(MakePathNoClose(path1)); // removing both open and close slashes
            // Example: "C:\Game\" and "\data\language" become "C:\Game" and "data\language", then
            // combine to "C:\Game\data\language".
            string p2 = MakePathNoOpen(MakePathNoClose(path2)); // removing both open and close slashes
            // Path.Combine returns p2 unchanged if p2 is rooted, and returns the other part if
            // either part is empty.
            return Path.Combine(p1, p2).Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Combine 3 paths
        /// </summary>
        public static string CombPath(string path1, string path2, string path3)
        {
            // Joins right to left: path2 and path3 are combined first, then that result is joined
            // onto path1.
            return CombPath(path1, CombPath(path2, path3));
        }

        #endregion

        #region Other

        /// <summary>
        /// Object to int converter
        /// </summary>
        public static int Obj2Int(object obj)
        {
            try
            {
                // Any failure, such as null, non-numeric text like "1.5", or a value outside the
                // int range, gives 0.
                return int.Parse(obj.ToString());
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Delete directory and all subchilds
        /// </summary>
        /// <param name="path">Directory Path</param>
        public static bool DeleteDirectory(string path)
        {
            try
            {
                // Deletes recursively, and any error, including a missing folder, becomes false.
                Directory.Delete(path, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Safe Get XmlNode Text
        /// </summary>
        public static string GetNodeText(XmlNode node)
        {
            if (node != null)
            {
                return node.InnerText;
            }
            return string.Empty;
        }

        /// <summary>
        /// Safe Get XmlNode Int
        /// </summary>
        public static int GetNodeInt(XmlNode node)
        {
            if (node != null)
            {
                // A missing node and unparsable text both give 0, so the two cases cannot be told
                // apart.
                return Program.Obj2Int(node.InnerText);
            }
            return 0;
        }

        /// <summary>
        /// Fix '/' and '\' slashes into the system's one, if needed
        /// </summary>
        public static string FixPathSlashes(string path)
        {
            if (path.Length == 0)
            {
                return path;
            }
            // Turns both slash kinds into the platform separator, for example "data/texture\gui"
            // becomes "data\texture\gui" on Windows.
            return path.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar);
        }


        /// <summary>
        /// Return min value from array
        /// </summary>
        public static int GetMinVal(params int[] val)
        {
            // Starts from the first element, so an empty array throws IndexOutOfRangeException.
            // For example, (5, 2, 9) gives 2.
            int i = val[0];
            for (int j = 0; j < val.Length; j++)
            {
                if (val[j] < i)
                {
                    i = val[j];
                }
            }
            return i;
        }

        /// <summary>
        /// Return max value from array, if val[0] is nonused, please use 0, not -1
        /// </summary>
        public static int GetMaxVal(params int[] val)
        {
            // Starts from the first element, like GetMinVal. For example, (5, 2, 9) gives 9, and
            // an empty array throws.
            int i = val[0];
            for (int j = 0; j < val.Length; j++)
            {
                if (val[j] > i)
                {
                    i = val[j];
                }
            }
            return i;
        }

        /// <summary>
        /// Return stuff object by it id
        /// </summary>
        public static cStuff GetStuffById(int id)
        {
            // Linear search that returns the first item with that id, or null if there is none.
            for (int i = 0; i < Stuff.Count; i++)
            {
                if (Stuff[i].id == id)
                {
                    return Stuff[i];
                }
            }
            return null;
        }


        #endregion
    }
}
