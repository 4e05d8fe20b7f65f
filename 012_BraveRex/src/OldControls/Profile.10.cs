/*
 * Declares the shape, view and direction enumerations nested in Profile, plus a mouse-enter
 * handler that restyles an element's stroke, fill and outline thickness only while IsSensitive is
 * true.
 */
using EC3;
using EC3.Config;
using EC3.CoreComputional;
using EC3.FileIntegration;
using EC3.Model;
using EC3.Model.Util;
using EC3.Model.Util.Geometry;
using EC3.Model.Util.Hardware;
using EC3.Util;
using EC3.UtilExcel;
using InterfaceManager;
using InterfaceManager.Model;
using InterfaceManager.Model.Widget;
using MdiFileProject;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
namespace BraveRex.OldControls
{
    public partial class Profile : IDraw
    {
		#region Enums

		/// <summary>
		/// Values are numbered from zero in declaration order, so H_Shape is 0 and G_Shape is 10.
		/// </summary>
		public enum ProfileType
		{
			H_Shape,
			HH_Shape,
			L_Shape,
			LL_Shape,
			T_Shape,
			C_Shape,
			JC_Shape,
			CJ_Shape,
			O_Shape,
			D_Shape,
			G_Shape,
		}
		public enum ViewType
		{
			Section,
			Side,
			Top
		}
		public enum Direction
		{
			Left, Right
		}
		#endregion Enums

		#region Event Handlers
		private void _pathFill_MouseEnter(object sender, MouseEventArgs e)
        {
            // When IsSensitive is false the handler changes nothing, so hovering gives no visual
            // feedback.
            if (IsSensitive)
            {
                MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM.Stroke = NNBCCPHDHPALLMGOCMDJHMCHMCIJLPLPEKJB;
                MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM.Fill = ODCAIOMHFMACNCMKLOIAODNHAJELDMMAKPAP;
                // WPF measures StrokeThickness in device-independent units.
                MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM.StrokeThickness = 2;
            }
        }

        private void _pathFill_MouseLeave(object sender, MouseEventArgs e)
        {
        }
		#endregion Event Handlers
	}
}
