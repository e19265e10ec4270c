/*
 * Holds one measurement unit row that can refer to another unit of the same class.
 * Gen_GenMeasureUnitID is the nullable key of that other row, GenMeasurementUnit1 is the
 * referenced object, and GenMeasurementUnits1 collects the units that point back, which forms a
 * self-referencing tree.
 */
using System.Collections.Generic;

namespace InvoiceOnline
{
    public class GenMeasurementUnit
    {
        public GenMeasurementUnit()
        {
            // Starts the child collection empty, so callers can Add to it without a null check.
            GenMeasurementUnits1 = new HashSet<GenMeasurementUnit>();
        }

        public long GenMeasureUnitID { get; set; } // GenMeasureUnitID (Primary key)
        public long? Gen_GenMeasureUnitID { get; set; } // Gen_GenMeasureUnitID
        public string GenMeasureUnitName { get; set; } // GenMeasureUnitName (length: 50)
        public string GenMeasureUnitEnglishName { get; set; } // GenMeasureUnitEnglishName (length: 50)
        public string GenMeasureSymbol { get; set; } // GenMeasureSymbol (length: 5)
        public short GenMeasureDecimalPoint { get; set; } // GenMeasureDecimalPoint
        public bool GenMeasureIsCompound { get; set; } // GenMeasureIsCompound
        public decimal? GenMeasureConversion { get; set; } // GenMeasureConversion
        public short GenMeasureType { get; set; } // GenMeasureType

        public virtual ICollection<GenMeasurementUnit> GenMeasurementUnits1 { get; set; }

        // Foreign keys

        public virtual GenMeasurementUnit GenMeasurementUnit1 { get; set; } // FK_GenMeasurementUnit_GenMeasurementUnit
    }


}
