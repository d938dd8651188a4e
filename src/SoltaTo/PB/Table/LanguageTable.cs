/*
 * Loads LanguagePB rows and tells the base to key them by the string field Key instead of the base
 * default key.
 */
namespace SoltaTo.PB.Table
{
    using System;

    public class LanguageTable : TableBase<LanguagePB, LanguageData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "LanguagePB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(LanguageData data)
        {
            base.Init(data.languagePB);
        }

        protected override string GetKeyName()
        {
            return "Key";
        }

        /// <summary>
        /// Pairs with GetKeyName by declaring the key field as a string.
        /// </summary>
        protected override System.Type GetKeyType()
        {
            return typeof(string);
        }
    }
}
