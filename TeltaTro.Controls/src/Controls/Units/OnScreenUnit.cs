using System;
using System.Collections.Generic;
using System.Linq;

namespace TeltaTro.MelsaNex.Base
{
    /// <summary>
    /// A paper unit as the theme screens show it: its unit type and its short name.
    /// </summary>
    public class OnScreenUnit
    {
        private static readonly List<OnScreenUnit> Units = new List<OnScreenUnit>
        {
            new OnScreenUnit(PaperUnits.Inches, "in"),
            new OnScreenUnit(PaperUnits.Centimeters, "cm"),
            new OnScreenUnit(PaperUnits.Millimeters, "mm"),
            new OnScreenUnit(PaperUnits.Points, "pt"),
            new OnScreenUnit(PaperUnits.Picas, "pica"),
            new OnScreenUnit(PaperUnits.Pixels, "px")
        };

        private OnScreenUnit(PaperUnits unitType, string abbreviation)
        {
            UnitType = unitType;
            Abbreviation = abbreviation;
        }

        public PaperUnits UnitType { get; }

        /// <summary>The unit's short name, as MapBasic writes it.</summary>
        public string Abbreviation { get; }

        /// <summary>All units the screens offer.</summary>
        public static IReadOnlyList<OnScreenUnit> AllUnits => Units;

        /// <summary>The unit of a unit type (inches for an unknown type).</summary>
        public static OnScreenUnit FindUnitType(PaperUnits unitType)
        {
            return Units.FirstOrDefault(u => u.UnitType == unitType) ?? Units[0];
        }

        /// <summary>
        /// The unit type of the core's paper unit number; the core numbers its paper units as
        /// <see cref="PaperUnits"/> does, and an unknown number means inches.
        /// </summary>
        public static PaperUnits FindUnitTypeByCoreEnumValue(short coreValue)
        {
            return Enum.IsDefined(typeof(PaperUnits), (int)coreValue) ? (PaperUnits)coreValue : PaperUnits.Inches;
        }

        public override string ToString() => Abbreviation;
    }

    /// <summary>
    /// Converts lengths between paper units (96 pixels, 72 points, 6 picas, 2.54 cm to the inch).
    /// </summary>
    public static class UnitConversion
    {
        public static double ConvertUnits(double value, PaperUnits from, PaperUnits to)
        {
            return from == to ? value : value / PerInch(from) * PerInch(to);
        }

        private static double PerInch(PaperUnits unit)
        {
            switch (unit)
            {
                case PaperUnits.Pixels: return 96;
                case PaperUnits.Inches: return 1;
                case PaperUnits.Centimeters: return 2.54;
                case PaperUnits.Millimeters: return 25.4;
                case PaperUnits.Picas: return 6;
                case PaperUnits.Points: return 72;
                default: throw new ArgumentOutOfRangeException(nameof(unit), unit, null);
            }
        }
    }
}
