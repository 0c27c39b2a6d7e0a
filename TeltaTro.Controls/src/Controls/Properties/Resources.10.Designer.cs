namespace TeltaTro.Controls.Properties {
    public partial class Resources {

        public static string Command_ThemeStyle_Graduated_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_Graduated_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThemeStyle_Individual_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_Individual_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThemeStyle_Individual_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_Individual_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThemeStyle_Label {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_Label", resourceCulture);
            }
        }

        public static string Command_ThemeStyle_Pie_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_Pie_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThemeStyle_Pie_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_Pie_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThemeStyle_Range_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_Range_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThemeStyle_Range_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_Range_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThemeStyle_Settings_Label {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_Settings_Label", resourceCulture);
            }
        }

        public static string Command_ThemeStyle_Style_Label {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_Style_Label", resourceCulture);
            }
        }

        public static string Command_ThemeStyle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThemeStyle_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_ToolTip_DisabledText", resourceCulture);
            }
        }

        public static string Command_ThemeStyle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThemeStyle_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmBarHeight_Label {
            get {
                return ResourceManager.GetString("Command_ThmBarHeight_Label", resourceCulture);
            }
        }

        public static string Command_ThmBarHeight_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmBarHeight_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmBarHeight_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmBarHeight_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmBarMethodConstant_Label {
            get {
                return ResourceManager.GetString("Command_ThmBarMethodConstant_Label", resourceCulture);
            }
        }

        public static string Command_ThmBarMethodConstant_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmBarMethodConstant_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmBarMethodConstant_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_ThmBarMethodConstant_ToolTip_DisabledText", resourceCulture);
            }
        }

        public static string Command_ThmBarMethodConstant_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmBarMethodConstant_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmBarMethodLog_Label {
            get {
                return ResourceManager.GetString("Command_ThmBarMethodLog_Label", resourceCulture);
            }
        }

        public static string Command_ThmBarMethodLog_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmBarMethodLog_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmBarMethodLog_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_ThmBarMethodLog_ToolTip_DisabledText", resourceCulture);
            }
        }

        public static string Command_ThmBarMethodLog_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmBarMethodLog_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmBarMethodSquareRoot_Label {
            get {
                return ResourceManager.GetString("Command_ThmBarMethodSquareRoot_Label", resourceCulture);
            }
        }

        public static string Command_ThmBarMethodSquareRoot_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmBarMethodSquareRoot_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmBarMethodSquareRoot_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_ThmBarMethodSquareRoot_ToolTip_DisabledText", resourceCulture);
            }
        }

        public static string Command_ThmBarMethodSquareRoot_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmBarMethodSquareRoot_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmBarMultiple_Label {
            get {
                return ResourceManager.GetString("Command_ThmBarMultiple_Label", resourceCulture);
            }
        }

        public static string Command_ThmBarMultiple_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmBarMultiple_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmBarMultiple_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmBarMultiple_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmBarMultipleIndependentScale_Label {
            get {
                return ResourceManager.GetString("Command_ThmBarMultipleIndependentScale_Label", resourceCulture);
            }
        }

        public static string Command_ThmBarMultipleIndependentScale_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmBarMultipleIndependentScale_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmBarMultipleIndependentScale_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmBarMultipleIndependentScale_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmBarOrientation_Label {
            get {
                return ResourceManager.GetString("Command_ThmBarOrientation_Label", resourceCulture);
            }
        }

        public static string Command_ThmBarOrientation_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmBarOrientation_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmBarOrientation_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmBarOrientation_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmBarStacked_Label {
            get {
                return ResourceManager.GetString("Command_ThmBarStacked_Label", resourceCulture);
            }
        }

        public static string Command_ThmBarStacked_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmBarStacked_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmBarStacked_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmBarStacked_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmBarStackedGraduated_Label {
            get {
                return ResourceManager.GetString("Command_ThmBarStackedGraduated_Label", resourceCulture);
            }
        }

        public static string Command_ThmBarStackedGraduated_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmBarStackedGraduated_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmBarStackedGraduated_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmBarStackedGraduated_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmBarWidth_Label {
            get {
                return ResourceManager.GetString("Command_ThmBarWidth_Label", resourceCulture);
            }
        }

        public static string Command_ThmBarWidth_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmBarWidth_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmBarWidth_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmBarWidth_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmDotDensityChartTypeCircle_Label {
            get {
                return ResourceManager.GetString("Command_ThmDotDensityChartTypeCircle_Label", resourceCulture);
            }
        }

        public static string Command_ThmDotDensityChartTypeCircle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmDotDensityChartTypeCircle_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmDotDensityChartTypeCircle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmDotDensityChartTypeCircle_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmDotDensityChartTypeSquare_Label {
            get {
                return ResourceManager.GetString("Command_ThmDotDensityChartTypeSquare_Label", resourceCulture);
            }
        }

        public static string Command_ThmDotDensityChartTypeSquare_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmDotDensityChartTypeSquare_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmDotDensityChartTypeSquare_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmDotDensityChartTypeSquare_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmDotDensitySetField_Label {
            get {
                return ResourceManager.GetString("Command_ThmDotDensitySetField_Label", resourceCulture);
            }
        }

        public static string Command_ThmDotDensitySetField_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmDotDensitySetField_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmDotDensitySetField_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmDotDensitySetField_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmDotDensitySetSize_Label {
            get {
                return ResourceManager.GetString("Command_ThmDotDensitySetSize_Label", resourceCulture);
            }
        }

        public static string Command_ThmDotDensitySetSize_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmDotDensitySetSize_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmDotDensitySetSize_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmDotDensitySetSize_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmDotDensitySetValuePerDot_Label {
            get {
                return ResourceManager.GetString("Command_ThmDotDensitySetValuePerDot_Label", resourceCulture);
            }
        }

        public static string Command_ThmDotDensitySetValuePerDot_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmDotDensitySetValuePerDot_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmDotDensitySetValuePerDot_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmDotDensitySetValuePerDot_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmIndividualSetField_Label {
            get {
                return ResourceManager.GetString("Command_ThmIndividualSetField_Label", resourceCulture);
            }
        }

        public static string Command_ThmIndividualSetField_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmIndividualSetField_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmIndividualSetField_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmIndividualSetField_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmPieAngle_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmPieAngle_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmPieAngle_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_ThmPieAngle_ToolTip_DisabledText", resourceCulture);
            }
        }

        public static string Command_ThmPieAngle_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmPieAngle_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationConstant_Label {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationConstant_Label", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationConstant_MenuItemText {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationConstant_MenuItemText", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationConstant_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationConstant_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationConstant_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationConstant_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationLog_Label {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationLog_Label", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationLog_MenuItemText {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationLog_MenuItemText", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationLog_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationLog_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationLog_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationLog_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationNone_Label {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationNone_Label", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationNone_MenuItemText {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationNone_MenuItemText", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationNone_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationNone_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationNone_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationNone_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationSqRoot_Label {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationSqRoot_Label", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationSqRoot_MenuItemText {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationSqRoot_MenuItemText", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationSqRoot_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationSqRoot_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmPieGraduationSqRoot_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmPieGraduationSqRoot_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmPieHalfPies_Label {
            get {
                return ResourceManager.GetString("Command_ThmPieHalfPies_Label", resourceCulture);
            }
        }

        public static string Command_ThmPieHalfPies_MenuItemText {
            get {
                return ResourceManager.GetString("Command_ThmPieHalfPies_MenuItemText", resourceCulture);
            }
        }

        public static string Command_ThmPieHalfPies_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmPieHalfPies_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmPieHalfPies_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmPieHalfPies_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmPiePlacement_Label {
            get {
                return ResourceManager.GetString("Command_ThmPiePlacement_Label", resourceCulture);
            }
        }

        public static string Command_ThmPiePlacement_MenuItemText {
            get {
                return ResourceManager.GetString("Command_ThmPiePlacement_MenuItemText", resourceCulture);
            }
        }

        public static string Command_ThmPiePlacement_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmPiePlacement_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmPiePlacement_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmPiePlacement_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmPieSize_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmPieSize_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmPieSize_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmPieSize_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmPieWholePies_Label {
            get {
                return ResourceManager.GetString("Command_ThmPieWholePies_Label", resourceCulture);
            }
        }

        public static string Command_ThmPieWholePies_MenuItemText {
            get {
                return ResourceManager.GetString("Command_ThmPieWholePies_MenuItemText", resourceCulture);
            }
        }

        public static string Command_ThmPieWholePies_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmPieWholePies_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmPieWholePies_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmPieWholePies_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmRangeCustom_Label {
            get {
                return ResourceManager.GetString("Command_ThmRangeCustom_Label", resourceCulture);
            }
        }

        public static string Command_ThmRangeCustom_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmRangeCustom_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmRangeCustom_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmRangeCustom_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmRangeEqualCount_Label {
            get {
                return ResourceManager.GetString("Command_ThmRangeEqualCount_Label", resourceCulture);
            }
        }

        public static string Command_ThmRangeEqualCount_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmRangeEqualCount_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmRangeEqualCount_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmRangeEqualCount_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmRangeEqualRanges_Label {
            get {
                return ResourceManager.GetString("Command_ThmRangeEqualRanges_Label", resourceCulture);
            }
        }

        public static string Command_ThmRangeEqualRanges_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmRangeEqualRanges_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmRangeEqualRanges_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmRangeEqualRanges_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmRangeNaturalBreak_Label {
            get {
                return ResourceManager.GetString("Command_ThmRangeNaturalBreak_Label", resourceCulture);
            }
        }

        public static string Command_ThmRangeNaturalBreak_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmRangeNaturalBreak_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmRangeNaturalBreak_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmRangeNaturalBreak_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmRangeQuantile_Label {
            get {
                return ResourceManager.GetString("Command_ThmRangeQuantile_Label", resourceCulture);
            }
        }

        public static string Command_ThmRangeQuantile_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmRangeQuantile_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmRangeQuantile_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmRangeQuantile_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmRangeSetField_Label {
            get {
                return ResourceManager.GetString("Command_ThmRangeSetField_Label", resourceCulture);
            }
        }

        public static string Command_ThmRangeSetField_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmRangeSetField_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmRangeSetField_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmRangeSetField_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmRangeSetRanges_Label {
            get {
                return ResourceManager.GetString("Command_ThmRangeSetRanges_Label", resourceCulture);
            }
        }

        public static string Command_ThmRangeSetRanges_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmRangeSetRanges_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmRangeSetRanges_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmRangeSetRanges_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmRangeSetRoundByCommand_Label {
            get {
                return ResourceManager.GetString("Command_ThmRangeSetRoundByCommand_Label", resourceCulture);
            }
        }

        public static string Command_ThmRangeSetRoundByCommand_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmRangeSetRoundByCommand_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmRangeSetRoundByCommand_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmRangeSetRoundByCommand_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmRangeStdDev_Label {
            get {
                return ResourceManager.GetString("Command_ThmRangeStdDev_Label", resourceCulture);
            }
        }

        public static string Command_ThmRangeStdDev_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmRangeStdDev_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmRangeStdDev_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmRangeStdDev_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmRefreshData_Label {
            get {
                return ResourceManager.GetString("Command_ThmRefreshData_Label", resourceCulture);
            }
        }

        public static string Command_ThmRefreshData_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmRefreshData_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmRefreshData_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmRefreshData_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmRemoveDefault_Label {
            get {
                return ResourceManager.GetString("Command_ThmRemoveDefault_Label", resourceCulture);
            }
        }

        public static string Command_ThmRemoveDefault_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmRemoveDefault_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmRemoveDefault_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmRemoveDefault_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmSaveAsDefault_Label {
            get {
                return ResourceManager.GetString("Command_ThmSaveAsDefault_Label", resourceCulture);
            }
        }

        public static string Command_ThmSaveAsDefault_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmSaveAsDefault_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmSaveAsDefault_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmSaveAsDefault_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmSaveAsTemplate_Label {
            get {
                return ResourceManager.GetString("Command_ThmSaveAsTemplate_Label", resourceCulture);
            }
        }

        public static string Command_ThmSaveAsTemplate_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmSaveAsTemplate_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmSaveAsTemplate_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmSaveAsTemplate_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmSymbolMethodConstant_Label {
            get {
                return ResourceManager.GetString("Command_ThmSymbolMethodConstant_Label", resourceCulture);
            }
        }

        public static string Command_ThmSymbolMethodConstant_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmSymbolMethodConstant_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmSymbolMethodConstant_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_ThmSymbolMethodConstant_ToolTip_DisabledText", resourceCulture);
            }
        }

        public static string Command_ThmSymbolMethodConstant_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmSymbolMethodConstant_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmSymbolMethodLog_Label {
            get {
                return ResourceManager.GetString("Command_ThmSymbolMethodLog_Label", resourceCulture);
            }
        }

        public static string Command_ThmSymbolMethodLog_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmSymbolMethodLog_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmSymbolMethodLog_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_ThmSymbolMethodLog_ToolTip_DisabledText", resourceCulture);
            }
        }

        public static string Command_ThmSymbolMethodLog_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmSymbolMethodLog_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmSymbolMethodSquareRoot_Label {
            get {
                return ResourceManager.GetString("Command_ThmSymbolMethodSquareRoot_Label", resourceCulture);
            }
        }

        public static string Command_ThmSymbolMethodSquareRoot_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmSymbolMethodSquareRoot_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmSymbolMethodSquareRoot_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_ThmSymbolMethodSquareRoot_ToolTip_DisabledText", resourceCulture);
            }
        }

        public static string Command_ThmSymbolMethodSquareRoot_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmSymbolMethodSquareRoot_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmSymbolSetField_Label {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetField_Label", resourceCulture);
            }
        }

        public static string Command_ThmSymbolSetField_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetField_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmSymbolSetField_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetField_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmSymbolSetNegativeSymbol_Label {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetNegativeSymbol_Label", resourceCulture);
            }
        }

        public static string Command_ThmSymbolSetNegativeSymbol_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetNegativeSymbol_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmSymbolSetNegativeSymbol_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetNegativeSymbol_ToolTip_DisabledText", resourceCulture);
            }
        }

        public static string Command_ThmSymbolSetNegativeSymbol_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetNegativeSymbol_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmSymbolSetPositiveSymbol_Label {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetPositiveSymbol_Label", resourceCulture);
            }
        }

        public static string Command_ThmSymbolSetPositiveSymbol_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetPositiveSymbol_ToolTip_Description", resourceCulture);
            }
        }

        public static string Command_ThmSymbolSetPositiveSymbol_ToolTip_DisabledText {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetPositiveSymbol_ToolTip_DisabledText", resourceCulture);
            }
        }

        public static string Command_ThmSymbolSetPositiveSymbol_ToolTip_Text {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetPositiveSymbol_ToolTip_Text", resourceCulture);
            }
        }

        public static string Command_ThmSymbolSetSymbolSize_Label {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetSymbolSize_Label", resourceCulture);
            }
        }

        public static string Command_ThmSymbolSetSymbolSize_ToolTip_Description {
            get {
                return ResourceManager.GetString("Command_ThmSymbolSetSymbolSize_ToolTip_Description", resourceCulture);
            }
        }
    }
}
