/*
 * Describes the options of each gridding method and turns them into the engine's numeric parameter
 * set. GriddingMethodOptionsBase holds the coincident point and clipping choices shared by all
 * methods. Derived classes add their own fields, and each override of AddParameters calls the base
 * first, so the shared keys are written before the method's own. Choices are KeyValueSelectorVm
 * lists built by Selector, whose byte values are the positions of the names. AddParameters writes
 * these codes and numbers as doubles and adds some keys only when the chosen code makes them
 * apply.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TeltaTro.RasterEngine.UI.Controls;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    /// <summary>
    /// Options shared by every gridding method: coincident point handling and clipping. The
    /// selector values are codes (0 = off).
    /// </summary>
    public abstract class GriddingMethodOptionsBase : BaseVm
    {
        private double _coincidentPointRange;

        protected GriddingMethodOptionsBase(object gridCreationVm)
        {
            GridCreationVm = gridCreationVm;
            // Code 0 (None, Off) is the choice that keeps the related distance parameters out of
            // AddParameters.
            CoincidentPointMethods = Selector("None", "Average", "Minimum", "Maximum", "First", "Last");
            Clipping = Selector("Off", "Near", "Far", "Polygon");
            PolygonTypesVm = new KeyValueSelectorVm<string, string>();
        }

        /// <summary>The gridding view model that owns these options.</summary>
        public object GridCreationVm { get; private set; }

        [DisplayName("Gridding_CoincidentPoint"), PropertyId("ID_Gridding_CoincidentPointMethods")]
        public KeyValueSelectorVm<string, byte> CoincidentPointMethods { get; private set; }

        [DisplayName("Gridding_CoincidentPointRange"), PropertyId("ID_Gridding_CoincidentPointRange")]
        public double CoincidentPointRange
        {
            get { return _coincidentPointRange; }
            set { SetField(ref _coincidentPointRange, value, "CoincidentPointRange"); }
        }

        [DisplayName("GriddingMinCurv_Clipping"), PropertyId("GriddingIDW_Clipping")]
        public KeyValueSelectorVm<string, byte> Clipping { get; private set; }

        [DisplayName("GriddingMinCurv_Near"), PropertyId("GriddingIDW_Near")]
        public double Near { get; set; }

        [DisplayName("GriddingMinCurv_Far"), PropertyId("GriddingIDW_Far")]
        public double Far { get; set; }

        [DisplayName("GriddingOptions_Clipping_PolygonFile"), PropertyId("GriddingIDW_ClipPolygonRegion")]
        public KeyValueSelectorVm<string, string> PolygonTypesVm { get; private set; }

        /// <summary>The method's parameters for the engine request.</summary>
        public virtual void AddParameters(IDictionary<string, double> parameters)
        {
            // Keys are set through the indexer, so a key already in the dictionary is overwritten
            // rather than raising an error. Codes go in as doubles, e.g. Average is 1.0, and the
            // range is added only for a method other than None (0).
            parameters["CoincidentPointMethod"] = CoincidentPointMethods.SelectedValue.Value;
            if (CoincidentPointMethods.SelectedValue.Value != 0)
                parameters["CoincidentPointRange"] = CoincidentPointRange;
            parameters["Clipping"] = Clipping.SelectedValue.Value;
            // Near and Far clipping (1 and 2) need ClipNear, and only Far (2) also adds ClipFar.
            // Off (0) and Polygon (3) add no distance at all.
            if (Clipping.SelectedValue.Value == 1 || Clipping.SelectedValue.Value == 2)
                parameters["ClipNear"] = Near;
            if (Clipping.SelectedValue.Value == 2)
                parameters["ClipFar"] = Far;
        }

        public static KeyValueSelectorVm<string, byte> Selector(params string[] names)
        {
            // Each value is a position, e.g. Selector("Off", "Near", "Far", "Polygon") gives
            // Polygon = 3. The byte cast keeps distinct values for up to 256 names.
            var items = new List<KeyValuePair<string, byte>>();
            for (int i = 0; i < names.Length; i++)
                items.Add(new KeyValuePair<string, byte>(names[i], (byte)i));
            return new KeyValueSelectorVm<string, byte>(items);
        }
    }

    /// <summary>Inverse distance weighting options.</summary>
    public class GriddingIdwMethodOptionsVM : GriddingMethodOptionsBase
    {
        /// <summary>
        /// Power starts at 2 to go with the Power model that the constructor selects.
        /// </summary>
        private double _power = 2;
        private double _nugget;
        private double _range;
        private bool _tapper;

        public GriddingIdwMethodOptionsVM(object gridCreationVm)
            : base(gridCreationVm)
        {
            // Model codes: 0 = linear (no power), 1 = power, 2 = power without range, 3 = Gaussian (no power, no nugget).
            IdwModels = Selector("Linear", "Power", "Exponential", "Gaussian");
            // Selects the Power model by its position.
            IdwModels.SelectedIndex = 1;
        }

        [DisplayName("GriddingIDW_WeightingModel"), PropertyId("ID_GriddingIDW_WeightingModel")]
        public KeyValueSelectorVm<string, byte> IdwModels { get; private set; }

        [DisplayName("GriddingIDW_Power"), PropertyId("ID_GriddingIDW_Power")]
        public double Power
        {
            get { return _power; }
            set { SetField(ref _power, value, "Power"); }
        }

        [DisplayName("GriddingIDW_Nugget"), PropertyId("ID_GriddingIDW_Nugget")]
        public double Nugget
        {
            get { return _nugget; }
            set { SetField(ref _nugget, value, "Nugget"); }
        }

        [DisplayName("GriddingIDW_Range"), PropertyId("ID_GriddingIDW_Range")]
        public double Range
        {
            get { return _range; }
            set { SetField(ref _range, value, "Range"); }
        }

        [DisplayName("GriddingIDW_Tapper"), PropertyId("ID_GriddingIDW_Tapper")]
        public bool Tapper
        {
            get { return _tapper; }
            set { SetField(ref _tapper, value, "Tapper"); }
        }

        [DisplayName("GriddingIDW_TaperFrom"), PropertyId("ID_GriddingIDW_TaperFrom")]
        public double TaperFrom { get; set; }

        [DisplayName("GriddingIDW_TaperTo"), PropertyId("ID_GriddingIDW_TaperTo")]
        public double TaperTo { get; set; }

        [DisplayName("GriddingIDW_TaperBackground"), PropertyId("ID_GriddingIDW_TaperBackground")]
        public double TaperBackground { get; set; }

        public override void AddParameters(IDictionary<string, double> parameters)
        {
            base.AddParameters(parameters);
            // With the default model 1, the keys written are WeightingModel, Power, Nugget and
            // Range. Model 0 drops Power, model 2 drops Range, and model 3 writes only Range
            // besides the model code.
            byte model = IdwModels.SelectedValue.Value;
            parameters["WeightingModel"] = model;
            if (model != 0 && model != 3)
                parameters["Power"] = Power;
            if (model != 3)
                parameters["Nugget"] = Nugget;
            if (model != 2)
                parameters["Range"] = Range;
            // The three taper values are sent only when Tapper is on; otherwise they are left out
            // whatever they hold.
            if (Tapper)
            {
                parameters["TaperFrom"] = TaperFrom;
                parameters["TaperTo"] = TaperTo;
                parameters["TaperBackground"] = TaperBackground;
            }
        }
    }

    /// <summary>Triangulation (radial basis) options.</summary>
    public class GriddingTriangulationMethodOptionsVM : GriddingMethodOptionsBase
    {
        public GriddingTriangulationMethodOptionsVM(object gridCreationVm)
            : base(gridCreationVm)
        {
        }

        [DisplayName("Gridding_Tri_DistanceDataUnits"), PropertyId("ID_GriddingTri_MaxSideLength")]
        public double MaxSideLength { get; set; }

        public override void AddParameters(IDictionary<string, double> parameters)
        {
            base.AddParameters(parameters);
            // A zero or negative length leaves the key out, so the default of 0 sends no
            // MaxSideLength.
            if (MaxSideLength > 0)
                parameters["MaxSideLength"] = MaxSideLength;
        }
    }

    /// <summary>Minimum curvature options.</summary>
    public class GriddingMinimumCurvatureMethodOptionsVM : GriddingMethodOptionsBase
    {
        public GriddingMinimumCurvatureMethodOptionsVM(object gridCreationVm)
            : base(gridCreationVm)
        {
            StampingMethod = Selector("Nearest", "Average");
            // Starting values are 100 iterations and a 0.1 percentage change; spline tension
            // starts at 0.
            IterationCount = 100;
            PercentageChange = 0.1;
        }

        [DisplayName("GriddingMinCurv_StampingMethod"), PropertyId("ID_GriddingMinCurv_StampingMethod")]
        public KeyValueSelectorVm<string, byte> StampingMethod { get; private set; }

        [DisplayName("GriddingMinCurv_IterationCount"), PropertyId("ID_GriddingMinCurv_IterationCount")]
        public int IterationCount { get; set; }

        [DisplayName("GriddingMinCurv_PercentageChange"), PropertyId("ID_GriddingMinCurv_PercentageChange")]
        public double PercentageChange { get; set; }

        [DisplayName("GriddingMinCurv_SplineTension"), PropertyId("ID_GriddingMinCurv_SplineTension")]
        public double SplineTension { get; set; }

        public override void AddParameters(IDictionary<string, double> parameters)
        {
            base.AddParameters(parameters);
            // All four keys are written for every minimum curvature request, with IterationCount
            // converted to a double.
            parameters["StampingMethod"] = StampingMethod.SelectedValue.Value;
            parameters["IterationCount"] = IterationCount;
            parameters["PercentageChange"] = PercentageChange;
            parameters["SplineTension"] = SplineTension;
        }
    }

    /// <summary>Stamping options.</summary>
    public class GriddingStampingMethodOptionsVM : GriddingMethodOptionsBase
    {
        public GriddingStampingMethodOptionsVM(object gridCreationVm)
            : base(gridCreationVm)
        {
            StampingType = Selector("Nearest", "Average", "Minimum", "Maximum");
            StampSmoothingMethod = Selector("None", "Low", "Medium", "High");
        }

        [DisplayName("GriddingStmp_StampingType"), PropertyId("ID_GriddingStmp_StampingType")]
        public KeyValueSelectorVm<string, byte> StampingType { get; private set; }

        [DisplayName("GriddingStmp_StampSmoothingMethod"), PropertyId("ID_GriddingStmp_StampSmoothingMethod")]
        public KeyValueSelectorVm<string, byte> StampSmoothingMethod { get; private set; }

        public override void AddParameters(IDictionary<string, double> parameters)
        {
            base.AddParameters(parameters);
            // Both codes are always written, e.g. Maximum with High smoothing gives StampingType 3
            // and StampSmoothing 3.
            parameters["StampingType"] = StampingType.SelectedValue.Value;
            parameters["StampSmoothing"] = StampSmoothingMethod.SelectedValue.Value;
        }
    }

    /// <summary>Nearest and natural neighbour options.</summary>
    public class GriddingNeighbourMethodOptionsVM : GriddingMethodOptionsBase
    {
        /// <summary>
        /// AddParameters is not overridden, so only the shared coincident point and clipping keys
        /// are sent.
        /// </summary>
        public GriddingNeighbourMethodOptionsVM(object gridCreationVm)
            : base(gridCreationVm)
        {
        }
    }

    /// <summary>Data point separation (density mean) options.</summary>
    public class DataPointSeparationMethodOptionsVM : GriddingMethodOptionsBase
    {
        /// <summary>
        /// AddParameters is inherited unchanged, so the request carries only the shared keys.
        /// </summary>
        public DataPointSeparationMethodOptionsVM(object gridCreationVm)
            : base(gridCreationVm)
        {
        }

        [DisplayName("GriddingDPS_LimitResults"), PropertyId("ID_GriddingDPS_LimitResults")]
        public bool LimitResults { get; set; }
    }

    /// <summary>Data density (heatmap) options.</summary>
    public class DataDensityMethodOptionsVM : GriddingMethodOptionsBase
    {
        private int _sharpeningLevel;

        public DataDensityMethodOptionsVM(object gridCreationVm)
            : base(gridCreationVm)
        {
            // Kernel code 9 is the sharpening kernel.
            DataDensityKernels = Selector("Uniform", "Triangular", "Epanechnikov", "Quartic", "Triweight", "Gaussian", "Cosine", "Tricube", "Logistic", "Sharpening");
            // Position 5 is Gaussian, the starting kernel.
            DataDensityKernels.SelectedIndex = 5;
        }

        [DisplayName("GriddingDD_Kernel"), PropertyId("ID_Gridding_DataDensityKernels")]
        public KeyValueSelectorVm<string, byte> DataDensityKernels { get; private set; }

        [DisplayName("GriddingDD_SharpeningLevel"), PropertyId("ID_Gridding_SharpeningLevel")]
        public int SharpeningLevel
        {
            get { return _sharpeningLevel; }
            set { SetField(ref _sharpeningLevel, value, "SharpeningLevel"); }
        }

        [DisplayName("GriddingDD_NormalizeByArea"), PropertyId("ID_GriddingDD_NormalizeByArea")]
        public bool NormalizeByArea { get; set; }

        [DisplayName("GriddingDD_UseFieldAsSampleCount"), PropertyId("ID_GriddingDD_UseFieldAsSampleCount")]
        public bool UseFieldAsSampleCount { get; set; }

        public override void AddParameters(IDictionary<string, double> parameters)
        {
            base.AddParameters(parameters);
            parameters["Kernel"] = DataDensityKernels.SelectedValue.Value;
            // SharpeningLevel is sent only with the sharpening kernel (9), so with the default
            // Gaussian it is left out.
            if (DataDensityKernels.SelectedValue.Value == 9)
                parameters["SharpeningLevel"] = SharpeningLevel;
            // The flag is sent as 1 or 0 because the dictionary holds only doubles.
            parameters["NormalizeByArea"] = NormalizeByArea ? 1 : 0;
        }
    }
}
