/*
 * Shared helpers for the designer: color conversion, image loading, string encoding and byte
 * counts, input validation, message boxes and file-system clean-up. Most check methods pair a test
 * with ShowError, so a caller that gets false knows the user has already seen a message naming the
 * field. IsFnameChars is the bare test without a message, and AlphaNumTextBox uses it too. Message
 * boxes take their titles and extra texts from Resources. The file helpers return quietly when a
 * path is missing, and they clear read-only attributes before deleting or overwriting.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Management;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Web;

using DlDesigner.Control;
using DlDesigner.Properties;

namespace DlDesigner.Lib
{
    /// <summary>
    /// 汎用関数クラスです。
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// UTF-8 without a byte order mark, since the constructor argument false turns the BOM off;
        /// getBytes uses it.
        /// </summary>
        private static readonly Encoding sendFileEnc = new UTF8Encoding(false); //ファイル格納用エンコーディング
        #region Color関連
        /// <summary>
        /// 指定した色の補色を返します。
        /// </summary>
        /// <param name="color">取得した色。</param>
        /// <returns>補色。</returns>
        public static Color getCC(Color color)
        { 
            // Each channel is mirrored around 255, so (255, 0, 128) becomes (0, 255, 127). The
            // three-argument FromArgb makes the result opaque, so the source alpha is not carried
            // over.
            return Color.FromArgb( 255 - color.R, 255 - color.G, 255 - color.B );
        }

        /// <summary>
        /// RGBに分解します。
        /// </summary>
        /// <param name="color">色。</param>
        /// <returns>指定色組み合わせの文字列。</returns>
        public static String getColorString(Color color)
        {
            // Color equality compares the name and known-color state as well as the ARGB value.
            // Only the named Transparent color takes this branch, and it returns "Transparent".
            if (color == Color.Transparent)
            {
                return Color.Transparent.Name;
            }
            else
            {
                // Alpha is dropped from the text; for example, pure red gives "RGB[255,0,0]".
                return String.Format("RGB[{0},{1},{2}]", color.R, color.G, color.B);
            }
        }
        #endregion

        #region 画像ファイル操作
        /// <summary>
        /// 指定した絶対パスもしくは相対パスの画像ファイルを読み込みます
        /// </summary>
        /// <param name="filePath">相対パスまたは絶対パス表現の画像ファイルパス</param>
        /// <returns>指定したパスのImageオブジェクト</returns>
        public static Image readImage(String filePath)
        {
            // A relative path resolves against the process's current directory. A missing or
            // unreadable file throws here and is not caught.
            using (FileStream fs = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                // 画像の「埋め込みを解除」（掃き出し先の排他制御を避けるため）
                using (Image image = Image.FromStream(fs))
                {
                    // The copy is decoded pixel data, so it stays usable after the using blocks
                    // dispose the source image and the stream.
                    return new Bitmap(image);
                }
            }
        }

        /// <summary>
        /// ファイル名生成ロジックを経由してファイル名を変換します。
        /// </summary>
        /// <param name="filePath">絶対パスを含むファイル名</param>
        /// <returns>ロジック用ファイル名</returns>
        public static String ReplaceImagePath(String filePath)
        {
            // Only the last path segment is kept: "C:\img\a.png" gives "a.png".
            return Path.GetFileName(filePath);
        }

        /// <summary>
        /// 指定したファイルがユーザが選択した画像であるか判定します。
        /// </summary>
        /// <param name="filePath">絶対パスを含むファイル名。</param>
        /// <returns>ユーザが選択した画像の場合は true、それ以外の場合は false。</returns>
        public static bool IsUserSelectedImage(String filePath)
        {
            // True for a non-empty path that does not begin with GlobalConstant.CONF_DIR; images
            // under that directory count as built-in rather than user-selected.
            return (!String.IsNullOrEmpty(filePath) && !filePath.StartsWith(GlobalConstant.CONF_DIR));
        }
        #endregion

        #region 文字列操作関連
        /// <summary>
        /// 日付を文字列に変換します。
        /// </summary>
        /// <param name="value">文字列に変換する日付。</param>
        /// <returns>変換した日付文字列。</returns>
        public static String getDateTimeString(DateTime value)
        {
            // The pattern gives eight date digits, a hyphen and six time digits in 24-hour form,
            // with no separators a file name could not hold.
            return value.ToString("yyyyMMdd-HHmmss"); //デフォルトでは、数値表現されてしまう
        }

        /// <summary>
        /// 文字列をUTF-8エンコーディングのバイト配列に変換します。
        /// </summary>
        /// <param name="value">変換する文字列。</param>
        /// <returns>変換したバイト配列。</returns>
        public static byte[] getBytes(String value)
        {
            // A null string becomes an empty byte array instead of an exception.
            return sendFileEnc.GetBytes(value ?? String.Empty);
        }

        /// <summary>
        /// SJIS(932)で文字列をエンコードした場合のバイト数を求めます。
        /// </summary>
        /// <param name="str">文字列。</param>
        /// <returns>バイト数。</returns>
        public static Int32 LenB(String str)
        {
            // Code page 932 is looked up on each call. ASCII letters take one byte each, so "abc"
            // gives 3.
            Encoding sjisEnc = Encoding.GetEncoding(932);
            return sjisEnc.GetByteCount(str);
        }
        #endregion

        #region バリデーションチェック
        /// <summary>
        /// 空欄チェック
        /// </summary>
        /// <param name="value">チェックする値。</param>
        /// <param name="name">フィールド表示名。</param>
        /// <returns>未入力の場合は false。</returns>
        public static Boolean checkNotEmpty(String value, String name)
        {
            // Both null and "" count as not entered.
            if (String.IsNullOrEmpty(value))
            {
                ShowError(String.Format(Resources.ErrorMessage_Empty, name));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 未選択チェック
        /// </summary>
        /// <param name="value">チェックする値。</param>
        /// <param name="name">フィールド表示名。</param>
        /// <returns>未選択の場合は false。</returns>
        public static Boolean checkNotSelect(String value, String name)
        {
            // Same test as checkNotEmpty, but with the not-selected message for list or combo
            // fields.
            if (String.IsNullOrEmpty(value))
            {
                ShowError(String.Format(Resources.ErrorMessage_NotSelected, name));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 記号と英数字のみかチェック。
        /// </summary>
        /// <param name="value">チェックする値。</param>
        /// <param name="name">フィールド表示名。</param>
        /// <returns>記号と英数字以外の場合は false。</returns>
        public static Boolean checkSingleByteChars(String value, String name)
        {
            // The range 0x21 to 0x7E is printable ASCII without the space. "a b" fails because of
            // the space, and "" fails because at least one character is required.
            if (!Regex.IsMatch(value, @"^[\x21-\x7E]+$"))
            {
                ShowError(String.Format(Resources.ErrorMessage_InvalidChars, name));
                return false;
            }
            return true;
        }

        /// <summary>
        /// ファイル名文字チェック。
        /// </summary>
        /// <param name="value">チェックする値。</param>
        /// <param name="name">フィールド表示名。</param>
        /// <returns>ファイル名に使用できない文字の場合は false。</returns>
        public static Boolean checkFnameChars(String value, String name)
        {
            // Wraps the bare IsFnameChars test with an error message.
            if (!IsFnameChars(value))
            {
                ShowError(String.Format(Resources.ErrorMessage_InvalidChars, name));
                return false;
            }
            return true;
        }

        /// <summary>
        /// ファイル名文字チェック。
        /// </summary>
        /// <param name="value">チェックする値。</param>
        /// <returns>ファイル名に使用できない文字の場合は false。</returns>
        public static Boolean IsFnameChars(String value)
        {
            // The pattern allows letters, digits, underscore, hyphen and dot, and needs at least
            // one character. "my-file.txt" passes, while "my file" and "" fail.
            return Regex.IsMatch(value, @"^[a-zA-Z0-9_\-.]+$");
        }
        
        /// <summary>
        /// フルパス文字チェック。
        /// </summary>
        /// <param name="value">チェックする値。</param>
        /// <param name="name">フィールド表示名。</param>
        /// <returns>フルパスに使用できない文字の場合は false。</returns>
        public static Boolean checkValidPathNameChars(String value, String name)
        {
            // The value is rejected if it holds any character from either platform list, the
            // invalid path characters or the invalid file-name characters.
            if ((value.IndexOfAny(Path.GetInvalidPathChars()) >= 0) ||
                (value.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0))
            {
                ShowError(String.Format(Resources.ErrorMessage_InvalidChars, name));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 数値判定
        /// </summary>
        /// <param name="value">チェックする値。</param>
        /// <param name="name">フィールド表示名。</param>
        /// <returns>数値に変換できない場合は false。</returns>
        public static Boolean checkInteger(String value, String name)
        {
            Int32 num;
            // Parsing follows the current culture. "12" passes, while "1.5" and values beyond the
            // Int32 range fail. The parsed number is discarded.
            if (!Int32.TryParse(value, out num))
            {
                ShowError(String.Format(Resources.ErrorMessage_NotInteger, name));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 数値判定
        /// </summary>
        /// <param name="value">チェックする値。</param>
        /// <param name="name">フィールド表示名。</param>
        /// <returns>数値に変換できない場合は false。</returns>
        public static Boolean checkDouble(String value, String name)
        {
            Double num;
            // Parsing follows the current culture, so "1.5" and "1e3" pass and the accepted
            // decimal separator depends on it.
            if (!Double.TryParse(value, out num))
            {
                ShowError(String.Format(Resources.ErrorMessage_NotDecimal, name));
                return false;
            }
            return true;
        }

        /// <summary>
        /// マイナスの数値ではないかチェック。
        /// </summary>
        /// <param name="value">チェックする値。</param>
        /// <param name="name">フィールド表示名。</param>
        /// <returns>マイナスの数値の場合は false。</returns>
        public static Boolean checkNotNegativeNumber(Double value, String name)
        {
            // Zero passes this check; only values below zero fail.
            if (value < 0)
            {
                ShowError(String.Format(Resources.ErrorMessage_NegativeNumber, name));
                return false;
            }
            return true;
        }

        /// <summary>
        /// プラスの値でない（＝ゼロもしくはマイナスの値）ではないかチェック。
        /// </summary>
        /// <param name="value">チェックする値。</param>
        /// <param name="name">フィールド表示名。</param>
        /// <returns>プラスでない場合は false。</returns>
        public static Boolean checkPositiveNumber(Double value, String name)
        {
            // Unlike checkNotNegativeNumber, zero fails here as well.
            if (value <= 0)
            {
                ShowError(String.Format(Resources.ErrorMessage_NotPositiveNumber, name));
                return false;
            }
            return true;
        }
        #endregion

        #region メッセージ表示

        /// <summary>
        /// 確認メッセージを表示します。
        /// </summary>
        /// <param name="message">メッセージ文字列。</param>
        /// <param name="buttons">ボタンの種類。</param>
        /// <param name="defaultButton">デフォルトボタン。</param>
        /// <returns>選択されたボタンの種類。</returns>
        public static DialogResult ShowConfirmation(String message, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            // The box always shows the warning icon; the caller picks the buttons and the default,
            // and acts on the returned result.
            return MessageBox.Show(
                message,
                Resources.ConfirmationMessage_Title,
                buttons,
                MessageBoxIcon.Exclamation,
                defaultButton
                );
        }

        /// <summary>
        /// 完了メッセージを表示します。
        /// </summary>
        /// <param name="message">メッセージ文字列。</param>
        public static void ShowComp(String message)
        {
            MessageBox.Show(
                message,
                Resources.CompleteMessage_Title,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information
                );
        }

        /// <summary>
        /// エラーメッセージを表示します。
        /// </summary>
        /// <param name="message">メッセージ文字列。</param>
        /// <param name="closing">終了時のフラグ。</param>
        public static void ShowError(String message, bool closing = false)
        {
            if (closing)
            {
                // When closing is true, the closing note from Resources goes on a new line after
                // the message.
                message = message + Environment.NewLine + Resources.ErrorMessage_CloseApp;
            }

            MessageBox.Show(
                message,
                Resources.ErrorMessage_Title,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error
                );
        }

        /// <summary>
        /// 致命的なエラーが発生した場合の処理を行います。
        /// </summary>
        /// <param name="ex">例外オブジェクト。</param>
        public static void FatalError(Exception ex)
        {
            // Only shows the exception message with the closing note; ending the application is
            // left to the caller.
            Util.ShowError(ex.Message, true);
        }
        #endregion

        #region ディレクトリ・ファイル操作
        /// <summary>
        /// フォルダとフォルダ内の全ファイルを削除します。
        /// </summary>
        /// <param name="dirPath">フォルダのパス。</param>
        public static void DeleteDirectory(String dirPath)
        {
            // A directory that does not exist is a no-op, not an error.
            if (Directory.Exists(dirPath) == false)
            {
                return;
            }
            DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
            // Read-only attributes are cleared before Delete(true) removes the tree, because a
            // recursive delete can fail on read-only entries.
            removeReadonlyAttribute(dirInfo);
            dirInfo.Delete(true);
        }

        /// <summary>
        /// ディレクトリ内の全ファイルの読み取り属性を解除します。
        /// </summary>
        /// <remarks>※ TortoiseセットアップされたフォルダはReadOnly属性がつくので、先に解除しておく。</remarks>
        /// <param name="dirInfo">ファイル属性を変更するディレクトリ。</param>
        private static void removeReadonlyAttribute(DirectoryInfo dirInfo)
        {
            //基のディレクトリの属性を変更
            if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                // Setting Normal clears every attribute on the directory, not just ReadOnly, so
                // flags such as Hidden are dropped too.
                dirInfo.Attributes = FileAttributes.Normal;
            }
            //ディレクトリ内のファイルの属性を変更
            foreach (var fsinfo in dirInfo.GetFiles())
            {
                if (fsinfo.IsReadOnly)
                {
                    fsinfo.IsReadOnly = false;
                }
            }
            //ディレクトリ内のディレクトリも再帰的に属性を変更
            foreach (var dirfsinfo in dirInfo.GetDirectories())
            {
                // Recursion goes as deep as the directory nesting; files are handled before
                // subdirectories at each level.
                removeReadonlyAttribute(dirfsinfo);
            }
        }

        /// <summary>
        /// ファイルを上書きコピーします。
        /// </summary>
        /// <param name="sourcePath">コピー元のファイル・パス。</param>
        /// <param name="destinationPath">コピー先のファイル・パス。</param>
        /// <param name="overwrite">上書きするかどうか。</param>
        public static void copyFile(String sourcePath, String destinationPath, bool overwrite)
        {
            // A missing source makes the call return without copying or reporting anything.
            if (!File.Exists(sourcePath))
            {
                return;
            }
            if (File.Exists(destinationPath))
            {
                if (!overwrite)
                {
                    // An existing destination with overwrite false is left untouched, again
                    // without reporting anything.
                    return;
                }
                // Resetting the destination's attributes lets File.Copy overwrite a file that was
                // read-only.
                File.SetAttributes(destinationPath, FileAttributes.Normal);
            }
            // true is passed because the existence and overwrite cases were already settled above.
            File.Copy(sourcePath, destinationPath, true);
        }
        #endregion
    }
}
