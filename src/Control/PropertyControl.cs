/*
 * Reads and writes the project, page and parts property objects as XML files. Each public method
 * fixes a model type and hands it to one of two generic helpers. These build an XmlSerializer for
 * that type and stream the file through a UTF-8 reader or writer. Only the encoding is shared, and
 * calls need no order; a load reads back what the matching save wrote.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;
using DlDesigner.Model;

namespace DlDesigner.Control
{
    /// <summary>
    /// XMLのプロパティ読書きクラス。
    /// </summary>
    public static class PropertyControl
    {
        /// <summary>
        /// Passing false stops the writer from emitting a byte order mark; StreamReader still
        /// detects one when reading.
        /// </summary>
        private static readonly Encoding xmlEnc = new UTF8Encoding(false); // UTF-8 BOMなしエンコード

        #region private処理

        private static T loadXmlProp<T>(string filePath)
        {
            // The serializer is built on every call from T, so T needs a public parameterless
            // constructor; XML that does not fit T makes Deserialize throw
            // InvalidOperationException.
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StreamReader sr = new StreamReader(filePath, xmlEnc))
            {
                return (T)serializer.Deserialize(sr);
            }
        }

        private static void saveXmlProp<T>(string filePath, T prop)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // With append set to false, an existing file is truncated and overwritten, and a
            // missing file is created.
            using (StreamWriter sw = new StreamWriter(filePath, false, xmlEnc))
            {
                serializer.Serialize(sw, prop);
            }
        }
        #endregion

        #region プロジェクトプロパティ読書

        /// <summary>
        /// プロジェクトプロパティ２を読込
        /// </summary>
        /// <param name="filePath">プロジェクトプロパティファイルへの絶対パス</param>
        /// <returns>Project property 2</returns>
        public static ProjectProperty2 loadXmlProjectProp2(string filePath)
        {
            // Reads the file as ProjectProperty2, which is the type saveProjectPropXml writes.
            return loadXmlProp<ProjectProperty2>(filePath);
        }

        /// <summary>
        /// プロジェクトプロパティを読込
        /// </summary>
        /// <param name="filePath">プロジェクトプロパティファイルへの絶対パス</param>
        /// <returns>Project property</returns>
        public static ProjectProperty loadXmlProjectProp(string filePath)
        {
            return loadXmlProp<ProjectProperty>(filePath);
        }

        /// <summary>
        /// プロジェクトプロパティを保存
        /// </summary>
        /// <param name="filePath">プロジェクトプロパティファイルへの絶対パス</param>
        /// <param name="pjProp">プロジェクトプロパティオブジェクト</param>
        public static void saveProjectPropXml(string filePath, ProjectProperty2 pjProp)
        {
            saveXmlProp(filePath, pjProp);
        }
        #endregion

        #region ページプロパティ読書
        
        /// <summary>
        /// ページプロパティを読込
        /// </summary>
        /// <param name="filePath">ページプロパティファイルへの絶対パス</param>
        /// <returns>Page property</returns>
        public static PageProperty loadXmlPageProp(string filePath)
        {
            return loadXmlProp<PageProperty>(filePath);
        }

        /// <summary>
        /// ページプロパティの保存
        /// </summary>
        /// <param name="filePath">ページプロパティファイルへの絶対パス</param>
        /// <param name="pageProp">ページプロパティオブジェクト</param>
        public static void savePagePropXml(string filePath, PageProperty pageProp)
        {
            saveXmlProp(filePath, pageProp);
        }

        #endregion

        #region 部品プロパティ読書
        
        /// <summary>
        /// 部品プロパティを読込
        /// </summary>
        /// <param name="filePath">部品プロパティファイルへの絶対パス</param>
        /// <returns>パーツプロパティ基本</returns>
        public static PartsPropertyBase loadXmlPartsProp(string filePath)
        {
            // The serializer targets PartsPropertyBase, so a derived type in the file is read only
            // if the serializer knows that type.
            return loadXmlProp<PartsPropertyBase>(filePath);
        }

        /// <summary>
        /// 部品プロパティを保存
        /// </summary>
        /// <param name="filePath">部品プロパティファイルへの絶対パス</param>
        /// <param name="partsProp">部品プロパティオブジェクト</param>
        public static void savePartsPropXml(string filePath, PartsPropertyBase partsProp)
        {
            // T is inferred as PartsPropertyBase even when a derived object is passed.
            saveXmlProp(filePath, partsProp);
        }

        #endregion
    }
}
