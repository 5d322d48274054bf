/*
 * Holds one correction record for a product and gives it value equality over all six properties,
 * with a hash built from the same fields. GetNameString turns the record into a short label made
 * from the number, the type and the year.
 */
using System;

namespace ProductCatalog
{
    public class ProductItemCorrectionInfo
    {
        /// <summary>
        /// In GetNameString, Update adds no suffix; each other member maps to a bracketed tag.
        /// </summary>
        public enum CorrectionType
        {
            Update = 0,
            Temporary = 1,
            Preliminary = 2,
            TemporaryOrPreliminary = 3,
            Miscellanious = 4,
        }

        public int NmNumber { get; set; }

        public int Year { get; set; }

        public int PublicationWeekNumber { get; set; }

        public int PublicationYear { get; set; }

        public CorrectionType Type { get; set; }

        public bool IsCancelled { get; set; }

        public override bool Equals(object obj)
        {
            // obj is typed object here, so this is a reference check.
            if (this == obj)
                return true;

            var info = obj as ProductItemCorrectionInfo;

            if ((object)info == null)
                return false;

            return NmNumber == info.NmNumber
                && Year == info.Year
                && PublicationWeekNumber == info.PublicationWeekNumber
                && PublicationYear == info.PublicationYear
                && Type == info.Type
                && IsCancelled == info.IsCancelled;
        }

        public override int GetHashCode()
        {
            // Built from the fields that Equals compares, so equal infos hash alike.
            return NmNumber ^ (Year << 20) ^ (PublicationWeekNumber << 8) ^ (PublicationYear << 12)
                ^ ((int)Type << 28) ^ (IsCancelled ? 1 << 30 : 0);
        }

        public static bool operator ==(ProductItemCorrectionInfo info1, ProductItemCorrectionInfo info2)
        {
            if ((object)info1 == (object)info2)
                return true;

            if ((object)info1 == null)
                return false;

            return info1.Equals(info2);
        }

        public static bool operator !=(ProductItemCorrectionInfo info1, ProductItemCorrectionInfo info2)
        {
            return !(info1 == info2);
        }
        
        /// <summary>
        /// For example, NmNumber 1234 with Type Temporary and Year 2019 gives 1234(T)/19, and
        /// NmNumber -1234 gives 1234(T)/19 (Canc.). The year keeps only its last two digits,
        /// without padding, so 2005 shows as 5. IsCancelled is not read here; the cancellation mark
        /// comes only from the sign of NmNumber.
        /// </summary>
        public string GetNameString()
        {
            var result = string.Empty;
            
            var correctionsNameSuffix = string.Empty;
            switch (Type)
            {
                case CorrectionType.Miscellanious:
                    correctionsNameSuffix = "(Misc)";
                    break;
                case CorrectionType.Preliminary:
                    correctionsNameSuffix = "(P)";
                    break;
                case CorrectionType.Temporary:
                    correctionsNameSuffix = "(T)";
                    break;
                case CorrectionType.TemporaryOrPreliminary:
                    correctionsNameSuffix = "(TorP)";
                    break;
            }

            result += string.Format("{0}{1}/{2}", Math.Abs(NmNumber), correctionsNameSuffix, Year % 100);

            if (NmNumber < 0)
                result += " (Canc.)";

            return result;
        }
    }
}
