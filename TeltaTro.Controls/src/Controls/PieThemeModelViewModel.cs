/*
 * Wraps one PieThemeModel and exposes its fields as bindable properties, plus size limits
 * converted from the model's unit codes. The pie control view models all hold this one instance
 * and read or write it. RefreshValues swaps in a new model, and RaiseNotification then announces
 * every property so bound views reread them. IsValueChanging lives here rather than on the model,
 * so each control view model sees the same drag state.
 */
using System.Collections.Generic;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.Models;

namespace TeltaTro.Controls
{
    public class PieThemeModelViewModel : ViewModelBase
    {
        private PieThemeModel _themeModel;

        public PieThemeModelViewModel()
        {
            _themeModel = new PieThemeModel();
        }

        private List<short> _angleRange;
        public List<short> AngleRange
        {
            get
            {
                if (_angleRange != null)
                {
                    return _angleRange;
                }

                //angles from 0 to 360 in steps of 15 degrees
                _angleRange = new List<short>();
                // The 25 steps give 0, 15, 30 and so on up to 360 (i = 24 yields 360), so both 0
                // and 360 are in the list. The list is built once and cached, and later reads
                // return the same instance.
                for (int i = 0; i < 25; i++)
                {
                    _angleRange.Add((short)(i * 15));
                }

                return _angleRange;
            }
        }

        public double MaxSize
        {
            get => _themeModel.MaxSize;
            set
            {
                _themeModel.MaxSize = value;
                OnPropertyChanged("MaxSize");
            }
        }

        public double ValueAtMaxSize
        {
            get => _themeModel.ValueAtMaxSize;
            set
            {
                _themeModel.ValueAtMaxSize = value;
                OnPropertyChanged("ValueAtMaxSize");
            }
        }

        /// <summary>
        /// if false then the graduation method is only by ratio. If true then both graduation by difference and ratio are possible
        /// </summary>
        public bool IsGraduationMethod
        {
            // The model stores an int; only exactly 1 reads as true, and any other stored value
            // reads as false.
            get { return _themeModel.IsGraduationMethod == 1; }
            set
            {
                _themeModel.IsGraduationMethod = value ? 1 : 0;
                OnPropertyChanged("IsGraduationMethod");
            }
        }

        public short StartAngle
        {
            get => _themeModel.StartAngle;
            set
            {
                // Equal values return early without notifying, so repeated writes of the same
                // angle do not re-raise StartAngle.
                if (_themeModel.StartAngle == value)
                {
                    return;
                }

                _themeModel.StartAngle = value;
                OnPropertyChanged("StartAngle");
            }
        }
         public int GraduationMethod 
		{
			get => _themeModel.GraduationMethod; 
			set
			{
				_themeModel.GraduationMethod = value; 
				OnPropertyChanged("GraduationMethod");
			}
		}
		public bool IsHalfPie { 
			get => _themeModel.IsHalfPie; 
			set
			{
				_themeModel.IsHalfPie = value; 
				OnPropertyChanged("IsHalfPie");
			}
		}
        public int Placement => (int)_themeModel.Orientation;
        /// <summary>
        /// ThemePaperUnit converts the model's DimUnits code. CurrentUnit converts the model's
        /// CurrentUnit code and then looks up the matching OnScreenUnit.
        /// </summary>
        public PaperUnits ThemePaperUnit => OnScreenUnit.FindUnitTypeByCoreEnumValue(_themeModel.DimUnits);
        public OnScreenUnit CurrentUnit  => OnScreenUnit.FindUnitType(OnScreenUnit.FindUnitTypeByCoreEnumValue(_themeModel.CurrentUnit));
        /// <summary>
        /// Fixed 10-inch cap expressed in the current unit.
        /// </summary>
        public double MaxSizeUpperLimit => UnitConversion.ConvertUnits(10, PaperUnits.Inches, CurrentUnit.UnitType);     //limit to 10 inch
        public double MaxSizeUpperLimitSlider { 
            get 
            {
                // The slider top is at least 2.5 inches, grows with the current MaxSize and stops
                // at 10 inches. For example, a MaxSize of 1 inch gives 2.5, 4 inches gives 4, and
                // 12 inches gives 10. MaxSize is read in ThemePaperUnit, but the result is
                // returned in CurrentUnit.
                double inches = 2.5;
                var currentMax = UnitConversion.ConvertUnits(MaxSize, ThemePaperUnit, PaperUnits.Inches);
                if (currentMax > inches)
                {
                    inches = currentMax;
                }
                if (inches > 10)
                {
                    inches = 10;
                }
				return UnitConversion.ConvertUnits(inches, PaperUnits.Inches, CurrentUnit.UnitType);
            }
        }

        /// <summary>
        /// Fixed 0.1-inch floor expressed in the current unit.
        /// </summary>
        public double MaxSizeLowerLimit => UnitConversion.ConvertUnits(0.1, PaperUnits.Inches, CurrentUnit.UnitType);//limit to 0.1 inch
        /// <summary>
        /// Plain auto-property with no notification. The size and angle handlers set it to true at
        /// drag start and false at drag end.
        /// </summary>
        public bool IsValueChanging { get; set; }

        public void RefreshValues(PieThemeModel pieModel)
        {
            // Replaces the model reference; later setters write into the object passed here.
            _themeModel = pieModel;
            RaiseNotification();
        }

        /// <summary>
        /// Raises every exposed name, derived limits included, since a new model can change all of
        /// them at once.
        /// </summary>
        public void RaiseNotification()
        {
            OnPropertyChanged("MaxSize");
            OnPropertyChanged("ValueAtMaxSize");
            OnPropertyChanged("IsGraduationMethod");
            OnPropertyChanged("StartAngle");
			OnPropertyChanged("GraduationMethod");
			OnPropertyChanged("IsHalfPie");
			OnPropertyChanged("Placement");
            OnPropertyChanged("CurrentUnit");
            OnPropertyChanged("MaxSizeUpperLimitSlider");
            OnPropertyChanged("MaxSizeUpperLimit");
            OnPropertyChanged("MaxSizeLowerLimit");
            OnPropertyChanged("ThemePaperUnit");
            OnPropertyChanged("AngleRange");
            OnPropertyChanged("CurrentUnitString");
        }
    }
}
