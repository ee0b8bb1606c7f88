/*
 * Holds a channel reference made of a type and a channel number. It reads that reference from, and
 * writes it to, the text form "ChNo-Type", and can copy it field by field.
 */
using DlDesigner.Lib;
using DlDesigner.Properties;
using System;
using System.Web;
using System.Xml.Serialization;

namespace DlDesigner.Model
{
    /// <summary>
    /// データ参照用のプロパティ
    /// </summary>
    public class DataIfProperty
    {
        /// <summary>
        /// IN/OUT区分
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// チャネル番号
        /// </summary>
        public virtual int ChNo { get; set; }

        public static DataIfProperty ToDataIfProperty(string value)
        {
            // Splits at the first hyphen only, so "3-IN" gives ChNo 3 and Type "IN", and "3-A-B"
            // gives Type "A-B"; input without a hyphen fails at ary[1].
            string[] ary = value.Split(new char[] { '-' }, 2);
            return new DataIfProperty()
            {
                Type = ary[1],
                ChNo = Convert.ToInt32(ary[0]),
            };
        }

        public override string ToString()
        {
            return string.Format("{1}-{0}", Type, ChNo);
        }

        public DataIfProperty Clone()
        {
            return (DataIfProperty)this.MemberwiseClone();
        }
    }
}
