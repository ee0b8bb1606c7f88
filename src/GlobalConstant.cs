/*
 * Gathers the application's shared values in one static class: fixed paths and layout defaults,
 * user settings stored through ConfigFile under "Designer." keys, the model of the open project,
 * and the option lists for the property editors. Every settings property goes to ConfigFile on
 * each get and set, so there is no cached copy to keep in step, and setters of text values turn
 * null into "". The option lists are rebuilt on each access, so callers can change what they get
 * without touching later results. Several lists depend on the device model: CH_COUNT decides which
 * channel types exist and how many channel numbers they offer, and JSON_LIST reads the runtime
 * DEV_TYPE.
 */
using DlDesigner.Lib;
using DlDesigner.Model;
using DlDesigner.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace DlDesigner
{
    /// <summary>
    /// アプリケーション全体で使用する定数と設定値を保持するクラスです。
    /// </summary>
    public static class GlobalConstant
    {
        #region パス・インストールファイル
        /// <summary>
        /// インストールされた設定フォルダ（部品、サンプルプロジェクト、画像、CSS/JS）。
        /// </summary>
        public static readonly string CONF_DIR = Path.Combine(Application.StartupPath, "Conf");

        /// <summary>
        /// HTMLに出力するCSSファイル（CONF_DIRからの相対パス）。
        /// </summary>
        public static readonly string[] CONF_CSS_FILS = { "common.css" };

        /// <summary>
        /// HTMLに出力するJSファイル（CONF_DIRからの相対パス）。読み込み順に並べます。
        /// </summary>
        public static readonly string[] CONF_JS_FILS = { "jquery.min.js", "common.js" };

        /// <summary>
        /// 新規ページのサイズ。
        /// </summary>
        public static readonly Size PAGE_DEFAULT_SIZE = new Size(800, 480);

        /// <summary>
        /// 部品をコピーした時のずらし量。
        /// </summary>
        public static readonly Point PARTS_COPY_POINT = new Point(10, 10);

        /// <summary>
        /// プロジェクト保存フォルダの初期値。
        /// </summary>
        public static string INIT_PJ_BASE_DIR
        {
            // Worked out again on each read from the user's Documents folder, for example
            // "...\Documents\DlDesigner"; it is only a suggested starting value, and PJ_BASE_DIR
            // holds the folder actually chosen.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "DlDesigner"); }
        }
        #endregion

        #region 保存される設定値
        /// <summary>
        /// プロジェクト保存フォルダ。空の場合は未登録です。
        /// </summary>
        public static string PJ_BASE_DIR
        {
            // "" is the fallback and also what the setter stores for null, so an empty result
            // means no folder has been chosen yet; Program checks for this at startup.
            get { return ConfigFile.Read<string>("Designer.ProjectBaseDir", ""); }
            set { ConfigFile.Write<string>("Designer.ProjectBaseDir", value ?? ""); }
        }

        /// <summary>
        /// 最後に開いたプロジェクトファイル。
        /// </summary>
        public static string LAST_PROJECT
        {
            get { return ConfigFile.Read<string>("Designer.LastProject", ""); }
            set { ConfigFile.Write<string>("Designer.LastProject", value ?? ""); }
        }

        /// <summary>
        /// 初回起動かどうか。
        /// </summary>
        public static bool PRJ_IS_FIST_START
        {
            // The fallback is true, so a settings store without this key counts as a first start
            // and Program shows the folder setup dialog.
            get { return ConfigFile.Read<bool>("Designer.FirstStart", true); }
            set { ConfigFile.Write<bool>("Designer.FirstStart", value); }
        }

        /// <summary>
        /// 色選択ダイアログのカスタムカラー。
        /// </summary>
        public static int[] CustomColors
        {
            get
            {
                // Stored as one comma-separated text, for example {255, 65280} is saved as
                // "255,65280".
                string text = ConfigFile.Read<string>("Designer.CustomColors", "");
                // Empty text gives null rather than an empty array. Parsing uses the invariant
                // culture to match the setter, and int.Parse throws if a piece is not an integer.
                return string.IsNullOrEmpty(text) ? null : text.Split(',').Select(c => int.Parse(c, CultureInfo.InvariantCulture)).ToArray();
            }
            set { ConfigFile.Write<string>("Designer.CustomColors", value == null ? "" : string.Join(",", value.Select(c => c.ToString(CultureInfo.InvariantCulture)))); }
        }

        /// <summary>
        /// USB仮想COMポートで接続するかどうか（false はネットワーク接続）。
        /// </summary>
        public static bool USE_USB_COM
        {
            get { return ConfigFile.Read<bool>("Designer.UseUsbCom", false); }
            set { ConfigFile.Write<bool>("Designer.UseUsbCom", value); }
        }

        /// <summary>
        /// 選択されたCOMポート（USB_COM_LIST の Code）。
        /// </summary>
        public static string SELECTED_USB_COM
        {
            get { return ConfigFile.Read<string>("Designer.SelectedUsbCom", ""); }
            set { ConfigFile.Write<string>("Designer.SelectedUsbCom", value ?? ""); }
        }

        /// <summary>
        /// 選択された接続先（NETWORK_LIST の Name）。
        /// </summary>
        public static string SELECTED_NETWORK
        {
            get { return ConfigFile.Read<string>("Designer.SelectedNetwork", ""); }
            set { ConfigFile.Write<string>("Designer.SelectedNetwork", value ?? ""); }
        }

        /// <summary>
        /// 接続先一覧（Code = アドレス、Name = 名前）。
        /// </summary>
        public static IEnumerable<CodeName> NETWORK_LIST
        {
            get
            {
                // The list is stored as a count plus numbered keys
                // "Designer.NetworkList.{i}.Address" and ".Name", and only indexes below the
                // stored count are read.
                int count = ConfigFile.Read<int>("Designer.NetworkList.Count", 0);
                List<CodeName> list = new List<CodeName>();
                for (int i = 0; i < count; i++)
                {
                    list.Add(new CodeName(ConfigFile.Read<string>("Designer.NetworkList." + i + ".Address", ""),
                        ConfigFile.Read<string>("Designer.NetworkList." + i + ".Name", "")));
                }
                // A new list is built on each read, so editing it does not change the stored
                // settings until it is assigned back.
                return list;
            }
            set
            {
                // Keys left over from a longer earlier list are not deleted, but the getter
                // ignores them because the count is written after the entries.
                List<CodeName> list = value.ToList();
                for (int i = 0; i < list.Count; i++)
                {
                    ConfigFile.Write<string>("Designer.NetworkList." + i + ".Address", list[i].Code);
                    ConfigFile.Write<string>("Designer.NetworkList." + i + ".Name", list[i].Name);
                }
                ConfigFile.Write<int>("Designer.NetworkList.Count", list.Count);
            }
        }

        /// <summary>
        /// 接続ポートの初期値。
        /// </summary>
        public const int DEFAULT_NETWORK_PORT = 10001;

        /// <summary>
        /// 機種ごとの接続ポートを取得します。
        /// </summary>
        public static int SELECTED_NETWORK_PORT(PRJ_DEV_TYPE devType)
        {
            // Each model keeps its own port, and DEFAULT_NETWORK_PORT is the fallback when none
            // has been saved for that model.
            return ConfigFile.Read<int>(networkPortKey(devType), DEFAULT_NETWORK_PORT);
        }

        /// <summary>
        /// 機種ごとの接続ポートを保存します。
        /// </summary>
        public static void SET_SELECTED_NETWORK_PORT(PRJ_DEV_TYPE devType, int port)
        {
            ConfigFile.Write<int>(networkPortKey(devType), port);
        }

        private static string networkPortKey(PRJ_DEV_TYPE devType)
        {
            // G uses the key "Designer.NetworkPort.G", and every other value, including N, uses
            // ".N".
            return "Designer.NetworkPort." + (devType == PRJ_DEV_TYPE.PRJ_DEV_TYPE_G ? "G" : "N");
        }

        /// <summary>
        /// ログインID。
        /// </summary>
        public static string SERV_LOGIN_ID
        {
            get { return ConfigFile.Read<string>("Designer.LoginId", ""); }
            set { ConfigFile.Write<string>("Designer.LoginId", value ?? ""); }
        }

        /// <summary>
        /// パスワード。
        /// </summary>
        public static string SERV_PASSWORD
        {
            get { return ConfigFile.Read<string>("Designer.Password", ""); }
            set { ConfigFile.Write<string>("Designer.Password", value ?? ""); }
        }
        #endregion

        #region 実行時の状態
        /// <summary>
        /// 開いているプロジェクトの機種。
        /// </summary>
        public static PRJ_DEV_TYPE DEV_TYPE { get; set; } = PRJ_DEV_TYPE.PRJ_DEV_TYPE_N;

        /// <summary>
        /// 現在接続可能なCOMポートの一覧。
        /// </summary>
        public static IEnumerable<CodeName> USB_COM_LIST
        {
            // Asks the system for its current ports on each access, so a device plugged in later
            // appears the next time the list is read. Code and Name are both the port name.
            get { return SerialPort.GetPortNames().Select(p => new CodeName(p, p)).ToList(); }
        }
        #endregion

        #region 転送コマンド
        public const char PROJECT_STATUS = 'S';
        public const char PROJECT_RESULT = 's';
        public const char PROJECT_SEND = 'F';
        public const char PROJECT_DATA = 'D';
        #endregion

        #region 機種
        /// <summary>
        /// 機種の表示名（0:未選択、1:DL-30N、2:DL-30G）。
        /// </summary>
        public static List<string> PROJECT_DEVTYPE()
        {
            // The index is the model number used in the project, so the order must stay "", N, G.
            return new List<string> { "", "DL-30N", "DL-30G" };
        }

        /// <summary>
        /// 機種の表示名から機種を取得します。
        /// </summary>
        public static PRJ_DEV_TYPE GetDevType(string name)
        {
            // Only an exact match with "DL-30G" gives G; "DL-30N", "" and any unknown text all
            // give N.
            return name == PROJECT_DEVTYPE()[2] ? PRJ_DEV_TYPE.PRJ_DEV_TYPE_G : PRJ_DEV_TYPE.PRJ_DEV_TYPE_N;
        }
        #endregion

        #region 部品種別
        /// <summary>
        /// 部品のグループ名。名前がない場合は null を返します。
        /// </summary>
        public static string TYPE_STRING(string type)
        {
            // ResourceManager.GetString returns null for a missing resource, which is what callers
            // receive when a type has no group name.
            return Resources.ResourceManager.GetString("PartsType_" + type);
        }

        /// <summary>
        /// 部品の種別名。
        /// </summary>
        public static string TYPE_NAME_STRING(string key, string type)
        {
            // Tries the most specific resource first, then broader ones. For key "Lamp" and type
            // "DI" it looks up PartsTypeName_LampDI, then PartsTypeName_Lamp, then PartsType_DI,
            // and finally returns "Lamp" itself.
            return Resources.ResourceManager.GetString("PartsTypeName_" + key + type)
                ?? Resources.ResourceManager.GetString("PartsTypeName_" + key)
                ?? TYPE_STRING(type)
                ?? key;
        }
        #endregion

        #region 選択リスト
        /// <summary>
        /// Builds choices whose stored code and displayed name are the same text.
        /// </summary>
        private static List<CodeName> codeList(params string[] codes)
        {
            return codes.Select(c => new CodeName(c, c)).ToList();
        }

        public static IList<CodeName> BOOL_LIST
        {
            // The codes "True" and "False" are the text forms of bool.ToString, while the
            // displayed names come from resources.
            get { return new List<CodeName> { new CodeName("True", Resources.BOOL_LIST_AVAILABLE), new CodeName("False", Resources.BOOL_LIST_NOT_AVAILABLE) }; }
        }

        public static IList<CodeName> FONT_SIZE_LIST
        {
            // Codes 1 to 7, shown as plain numbers.
            get { return codeList("1", "2", "3", "4", "5", "6", "7"); }
        }

        public static IList<CodeName> TEXT_ARIGN_LIST
        {
            get
            {
                return new List<CodeName> {
                    new CodeName("left", Resources.TEXT_ARIGN_LIST_LEFT),
                    new CodeName("center", Resources.TEXT_ARIGN_LIST_CENTER),
                    new CodeName("right", Resources.TEXT_ARIGN_LIST_RIGHT) };
            }
        }

        public static IList<CodeName> IMAGE_REPEAT_LIST
        {
            get
            {
                return new List<CodeName> {
                    new CodeName("no-repeat", Resources.IMAGE_REPEAT_LIST_NO_REPEAT),
                    new CodeName("repeat-x", Resources.IMAGE_REPEAT_LIST_RPEAT_X),
                    new CodeName("repeat-y", Resources.IMAGE_REPEAT_LIST_RPEAT_Y),
                    new CodeName("stretch", Resources.IMAGE_REPEAT_LIST_STREACH) };
            }
        }

        public static IList<CodeName> IMAGE_SIMPLE_REPEAT_LIST
        {
            get
            {
                return new List<CodeName> {
                    new CodeName("no-repeat", Resources.IMAGE_SIMPLE_REPEAT_LIST_NO_REPEAT),
                    new CodeName("stretch", Resources.IMAGE_SIMPLE_REPEAT_LIST_STREACH) };
            }
        }

        public static IList<CodeName> ORIENTATION_LIST
        {
            get
            {
                return new List<CodeName> {
                    new CodeName("Horizontal", Resources.ORIENTATION_LIST_HORIZONTAL),
                    new CodeName("Vertical", Resources.ORIENTATION_LIST_VERTICAL) };
            }
        }

        public static IList<CodeName> HEADER_KEY_LIST
        {
            get
            {
                return new List<CodeName> {
                    new CodeName("name", Resources.HEADER_KEY_LIST_NAME),
                    new CodeName("date", Resources.HEADER_KEY_LIST_DATE),
                    new CodeName("time", Resources.HEADER_KEY_LIST_TIME) };
            }
        }

        public static IList<CodeName> ROTATE_ANGLE_LIST
        {
            get
            {
                return new List<CodeName> {
                    new CodeName("0", Resources.ROTATE_ANGLE_LIST_0),
                    new CodeName("90", Resources.ROTATE_ANGLE_LIST_90),
                    new CodeName("180", Resources.ROTATE_ANGLE_LIST_180),
                    new CodeName("270", Resources.ROTATE_ANGLE_LIST_270) };
            }
        }

        public static IList<CodeName> ROTATE_HALF_ANGLE_LIST
        {
            get
            {
                return new List<CodeName> {
                    new CodeName("0", Resources.ROTATE_HALF_ANGLE_LIST_0),
                    new CodeName("45", Resources.ROTATE_HALF_ANGLE_LIST_45),
                    new CodeName("90", Resources.ROTATE_HALF_ANGLE_LIST_90),
                    new CodeName("135", Resources.ROTATE_HALF_ANGLE_LIST_135),
                    new CodeName("180", Resources.ROTATE_HALF_ANGLE_LIST_180),
                    new CodeName("270", Resources.ROTATE_HALF_ANGLE_LIST_270) };
            }
        }

        public static IList<CodeName> DELTA_ANGLE_LIST
        {
            get
            {
                return new List<CodeName> {
                    new CodeName("Delta1", Resources.TRIANGLE_TYPE_ISOSCELES),
                    new CodeName("Delta2", Resources.TRIANGLE_TYPE_RIGHT_ANGLED_1),
                    new CodeName("Delta3", Resources.TRIANGLE_TYPE_RIGHT_ANGLED_2) };
            }
        }

        public static IList<CodeName> MODE_LIST
        {
            get { return codeList("ON", "OFF", "ALT", "MOM"); }
        }

        /// <summary>
        /// Returns two states when on1Only is true and four states otherwise.
        /// </summary>
        public static IList<CodeName> DISP_MODE_LIST(bool on1Only)
        {
            return on1Only ? codeList("OFF", "ON") : codeList("OFF", "ON1", "ON2", "ALLON");
        }
        #endregion

        #region チャンネル
        /// <summary>
        /// 機種ごとのチャンネル数（N、G）。
        /// </summary>
        private static readonly Dictionary<string, int[]> CH_COUNT = new Dictionary<string, int[]>
        {
            { "DI", new[] { 16, 32 } },
            { "MD", new[] { 16, 32 } },
            { "DO", new[] { 16, 32 } },
            { "GDO", new[] { 0, 32 } },
            { "AI", new[] { 8, 16 } },
            { "PI", new[] { 8, 16 } },
            { "MA", new[] { 8, 16 } },
        };

        private static IList<CodeName> typeList(PRJ_DEV_TYPE devType, params string[] codes)
        {
            // Drops types with no channels for the model. GDO has 0 in its first entry, so the
            // model read from that entry gets lamp, button and region lists without GDO. Every
            // code passed in must be a key of CH_COUNT, or the lookup throws.
            return codeList(codes.Where(c => CH_COUNT[c][(int)devType] > 0).ToArray());
        }

        public static IList<CodeName> TYPE_LIST_GETDATA
        {
            get { return codeList("AI", "PI", "MA"); }
        }

        public static IList<CodeName> TYPE_LIST_SETDATA
        {
            get { return codeList("MA"); }
        }

        public static IList<CodeName> TYPE_LIST_LAMP(PRJ_DEV_TYPE devType)
        {
            return typeList(devType, "DI", "MD", "DO", "GDO");
        }

        public static IList<CodeName> TYPE_LIST_BUTTON(PRJ_DEV_TYPE devType)
        {
            return typeList(devType, "MD", "DO", "GDO");
        }

        public static IList<CodeName> TYPE_LIST_REGION(PRJ_DEV_TYPE devType)
        {
            return typeList(devType, "DI", "MD", "DO", "GDO", "AI", "PI", "MA");
        }

        /// <summary>
        /// チャンネル番号の一覧（1から）。不明な種別は空の一覧です。
        /// </summary>
        public static IList<CodeName> CHNO_LIST(string type, PRJ_DEV_TYPE devType)
        {
            // A null type or a type missing from CH_COUNT gives a count of 0, so Enumerable.Range
            // gives nothing and the list is empty.
            int count = (type != null && CH_COUNT.ContainsKey(type)) ? CH_COUNT[type][(int)devType] : 0;
            // Numbers start at 1. For example, a count of 16 gives the codes "1" through "16".
            return codeList(Enumerable.Range(1, count).Select(n => n.ToString(CultureInfo.InvariantCulture)).ToArray());
        }

        /// <summary>
        /// ページが読み込むデータ（Code = 種別、Name = URL）。
        /// </summary>
        public static List<CodeName> JSON_LIST()
        {
            // The header data always comes first, followed by one entry for each region type the
            // current model supports.
            List<CodeName> list = new List<CodeName> { new CodeName("HEADER", "header.json") };
            // The file name is the lower-case type code, for example "AI" becomes "ai.json", and
            // the model comes from the runtime DEV_TYPE.
            list.AddRange(TYPE_LIST_REGION(DEV_TYPE).Select(c => new CodeName(c.Code, c.Code.ToLowerInvariant() + ".json")));
            return list;
        }
        #endregion
    }
}
