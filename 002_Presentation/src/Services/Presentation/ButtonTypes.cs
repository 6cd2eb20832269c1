/*
 * Holds string identifiers for the wizard and catalog buttons, with each value spelled the same as
 * its field name.
 */
namespace DRARATEC.Presentation.Services.Widget
{
	internal class ButtonTypes 
	{
		/// <summary>
		/// The fields are static but neither const nor readonly, so any code can reassign one at
		/// run time and every later reader sees the new value.
		/// </summary>
		public static string ADD_BUTTON = "ADD_BUTTON";
		public static string REMOVE_BUTTON = "REMOVE_BUTTON";
		public static string COPY_BUTTON = "COPY_BUTTON" ;
		public static string CONFIGURE_BUTTON = "CONFIGURE_BUTTON";
		public static string FIND_PART_BUTTON = "FIND_PART_BUTTON" ;
		public static string SPECS_BUTTON = "SPECS_BUTTON" ;
		public static string BACK_BUTTON = "BACK_BUTTON";
		public static string NEXT_BUTTON = "NEXT_BUTTON";
        public static string CANCEL_BUTTON = "CANCEL_BUTTON" ;
		public static string VIEW_QUOTE_BUTTON = "VIEW_QUOTE_BUTTON" ;
		public static string RESTART_WIZARD_BUTTON = "RESTART_WIZARD_BUTTON" ;
        public static string RESTART_COPY_WIZARD_BUTTON = "RESTART_COPY_WIZARD_BUTTON" ;
		public static string ADD_QUOTE_BUTTON = "ADD_QUOTE_BUTTON" ;
		public static string HELP_BUTTON = "HELP_BUTTON" ;
        public static string EXIT_BUTTON = "EXIT_BUTTON";
	}
}
