/*
 * Reads and writes appSettings entries in the executable's configuration file, reopening the file
 * on every call so each call sees its current content. Read turns the stored string into an enum
 * or a type Convert.ChangeType can produce and falls back to a default on any failure. Write
 * replaces a key's entry and saves the file at once.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace DlDesigner.Lib
{
    /// <summary>
    /// アプリケーション設定ファイルに汎用的アクセスを行うクラスです。
    /// </summary>
    public static class ConfigFile
    {
        /// <summary>
        /// 指定したキーを持つ値を設定ファイルから読み込み、指定した型に変換します。
        /// </summary>
        /// <typeparam name="T">型。</typeparam>
        /// <param name="key">アプリケーション設定のキー。</param>
        /// <param name="defaultValue">読み込みに失敗した場合の値。</param>
        /// <returns>型変換した設定値。</returns>
        public static T Read<T>(String key, T defaultValue)
        {
            Configuration appConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            try
            {
                // A missing key yields a null element, so reading .Value throws and the catch
                // returns defaultValue. A value that fails to parse takes the same path: "abc"
                // read as Int32 gives defaultValue, while "42" gives 42.
                String value = appConfig.AppSettings.Settings[key].Value;
                if (typeof(T).IsEnum)
                {
                    // Enum.Parse accepts a member name or its numeric string, and this overload is
                    // case-sensitive.
                    return (T)Enum.Parse(typeof(T), value);
                }
                else
                {
                    return (T)Convert.ChangeType(value, typeof(T));
                }
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
        
        /// <summary>
        /// アプリケーション設定に値を設定して保存します。
        /// </summary>
        /// <typeparam name="T">型。</typeparam>
        /// <param name="key">アプリケーション設定のキー。</param>
        /// <param name="value">保存する値。</param>
        public static void Write<T>(String key, T value)
        {
            Configuration appConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Removing before adding replaces an existing key instead of appending a second value
            // to it. Removing an absent key does nothing.
            appConfig.AppSettings.Settings.Remove(key);
            // Convert.ToString of a null value stores an empty string.
            appConfig.AppSettings.Settings.Add(key, Convert.ToString(value));
            // Save writes to disk immediately. An exception here, for example from a file that
            // cannot be written, is not caught and reaches the caller.
            appConfig.Save();
        }
    }
}
