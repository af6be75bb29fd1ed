/*
 * Exposes static managed entry points over native viewer state held in Module1. Each call reads a
 * native global afresh, usually the main frame or active document pointer, and forwards it to a
 * native function. Progress and splash-screen methods fall back from the frame to the app object
 * when no frame exists yet. Document helpers follow chains of document, view, material or
 * partition pointers and turn a missing link into null, 0.0, false or a default. The ECmdId enum
 * holds command identifiers as integer constants, and static fields keep flags and hooks between
 * calls.
 */
using Autodesk.Pelvotor.Api;
using Autodesk.Pelvotor.Gui;
using Autodesk.Pelvotor.Gui.Interface;

namespace Autodesk.Pelvotor.OdViewDll
{
	/// <summary>
	/// Every member is static and nothing caches a native pointer, so each result follows whatever
	/// frame or document is current at the moment of the call.
	/// </summary>
	public class Bridge
	{
		/// <summary>
		/// Some names share a value, and several values are written as arithmetic on 43557. Because
		/// of the shared values, a switch cannot give aliased names separate cases, and
		/// Enum.ToString returns only one of the names.
		/// </summary>
		public enum ECmdId
		{
			CommandId_None = 0,
			RoamerGUI_FILE_NEW = 57600,
			RoamerGUI_FILE_OPEN = 57601,
			/// <summary>
			/// Shares 57601 with FILE_OPEN, so the two compare equal; PUBLISHMENU and PRINTMENU
			/// alias PUBLISH and PRINT the same way.
			/// </summary>
			RoamerGUI_FILE_OPENMENU = 57601,
			RoamerGUI_FILE_OPEN_URL = 32896,
			RoamerGUI_FILE_PUBLISH = 32895,
			RoamerGUI_FILE_PUBLISHMENU = 32895,
			RoamerGUI_FILE_MERGE = 43558,
			RoamerGUI_FILE_APPEND = 32788,
			RoamerGUI_FILE_REFRESH = 43557, 
			RoamerGUI_FILE_SAVE_AS = 57604,
			RoamerGUI_FILE_SAVE = 57603,
			RoamerGUI_FILE_SEND_MAIL = 57612,
			RoamerGUI_FILE_PRINT_SETUP = 57606,
			RoamerGUI_FILE_PRINT_PREVIEW = 57609,
			RoamerGUI_FILE_PRINT = 57607,
			RoamerGUI_FILE_PRINTMENU = 57607,
			RoamerGUI_APP_EXIT = 57665,
			RoamerGUI_QUICK_FIND_DLG = 43468,
			RoamerGUI_QUICK_FIND_NEXT = 43469,
			RoamerGUI_OM_ADD_SELECTION = 43235,
			RoamerGUI_OM_ADD_IMPLICIT_SELECTION = 43399,
			RoamerGUI_EDIT_DELETE = 32797,
			RoamerGUI_EDIT_UNDO = 57643,
			RoamerGUI_EDIT_REDO = 57644,
			RoamerGUI_OM_LIGHT_FULL = 43467,
			RoamerGUI_EDIT_HIDE = 32794,
			RoamerGUI_EDIT_FORCE = 32791,
			RoamerGUI_EDIT_HIDE_UNSELECTED = 43288,
			RoamerGUI_EDIT_UNFORCE = 32796,
			RoamerGUI_EDIT_UNHIDE = 32795,
			RoamerGUI_EDIT_SELECT_ALL = 57642,
			RoamerGUI_EDIT_SELECT_NONE = 32800,
			RoamerGUI_EDIT_SELECT_INVERT = 43208,
			RoamerGUI_EDIT_SELECT_INSTANCES = 43209,
			RoamerGUI_EDIT_SELECT_USER_NAME = 43210,
			RoamerGUI_EDIT_SELECT_CLASS_NAME = 43211,
			RoamerGUI_EDIT_SORT = 43576,
			RoamerGUI_EDIT_COPY_NAME = 61451,
			/// <summary>
			/// Offset entries are plain constant arithmetic on the FILE_REFRESH value: this one is
			/// 43557 - 235 = 43322, and CONTEXT_SELECT below is 43557 - 10 - 227 = 43320.
			/// </summary>
			RoamerGUI_EDIT_FILE_TRANSFORM = 43557 - 235,
			RoamerGUI_CONTEXT_SELECT = 43557 - 10 - 227,
			RoamerGUI_CONTEXT_FOCUS = 43557 + 11,
			RoamerGUI_SET_SELECTION_RESOLUTION_FILE = 43400,
			RoamerGUI_SET_SELECTION_RESOLUTION_GEOMETRY = 43404,
			RoamerGUI_SET_SELECTION_RESOLUTION_FIRST_OBJECT = 43405,
			RoamerGUI_SET_SELECTION_RESOLUTION_LAST_OBJECT = 43407,
			RoamerGUI_SET_SELECTION_RESOLUTION_LAYER = 43401,
			RoamerGUI_SET_SELECTION_RESOLUTION_LAST_UNIQUE = 43402,
            RoamerGUI_EDIT_OVERRIDE_COLOUR = 32832,
			RoamerGUI_EDIT_OVERRIDE_TRANSPARENCY = 43156,
			RoamerGUI_EDIT_OVERRIDE_TRANSFORM = 43557 + 7,
            RoamerGUI_EDIT_RESET_COLOUR = 32833,
			RoamerGUI_EDIT_RESET_HYPERLINKS = 32897,
			RoamerGUI_EDIT_RESET_MOVED = 43557 - 339,
            RoamerGUI_EDIT_RESET_ALL_COLOURS = 32834,
            RoamerGUI_EDIT_RESET_ALL_HYPERLINKS = 32898,
			RoamerGUI_EDIT_RESET_ALL_MOVED = 43557 - 340,
			RoamerGUI_EDIT_LIGHTING = 32835,
			RoamerGUI_MODE_SELECT = 32790,
			RoamerGUI_MODE_SELECT_BOX = 43408,
			RoamerGUI_OM_MODE_WALK = 43012,
			RoamerGUI_OM_MODE_EXAMINE = 43011,
			RoamerGUI_OM_MODE_PAN = 43125,
			RoamerGUI_OM_MODE_FLY = 43031,
			RoamerGUI_OM_MODE_SWIVEL = 43029,
			RoamerGUI_OM_MODE_TURNTABLE = 43557 - 523,
			RoamerGUI_OM_MODE_ORBIT = 43127,
			RoamerGUI_OM_MODE_ZOOM = 43126,
			RoamerGUI_OM_MODE_ZOOM_BOX = 43128,
			RoamerGUI_LOOK_FROM_FRONT = 32806,
			RoamerGUI_LOOK_FROM_BACK = 32807,
			RoamerGUI_LOOK_FROM_TOP = 32802,
			RoamerGUI_LOOK_FROM_BOTTOM = 32803,
			RoamerGUI_LOOK_FROM_LEFT = 32804,
			RoamerGUI_LOOK_FROM_RIGHT = 32805,
			RoamerGUI_VIEW_SELECTED = 32798,
			RoamerGUI_OM_VIEW_ALL = 43000,
			RoamerGUI_OM_FOCUS = 43116,
			RoamerGUI_OM_HOLD_OBJECT = 43215,
			RoamerGUI_OM_CAMERA_PERSPECTIVE = 43025,
			RoamerGUI_OM_CAMERA_ORTHOGRAPHIC = 43026,
			RoamerGUI_SET_UP_MINUS_X = 32810,
			RoamerGUI_SET_UP_MINUS_Y = 32812,
			RoamerGUI_SET_UP_MINUS_Z = 32814,
			RoamerGUI_SET_UP_PLUS_X = 32809,
			RoamerGUI_SET_UP_PLUS_Y = 32811,
			RoamerGUI_SET_UP_PLUS_Z = 32813,
			RoamerGUI_OM_SET_UP = 43036,
			RoamerGUI_VIEW_SCENE_STATS = 32787,
			RoamerGUI_OM_VP_EDIT = 43117,
			RoamerGUI_OM_LIGHT_NO = 43019,
			RoamerGUI_OM_LIGHT_HEAD = 43020,
			RoamerGUI_OM_LIGHT_USER = 43021,
			RoamerGUI_OM_RENDER_WIRE = 43018,
			RoamerGUI_OM_RENDER_SHADED = 43017,
			RoamerGUI_OM_RENDER_HLINE = 43013,
			RoamerGUI_OM_RENDER_FULL = 43015,
			RoamerGUI_OM_PRIMITIVE_TRIANGLES = 43428,
			RoamerGUI_OM_PRIMITIVE_LINES = 43429,
			RoamerGUI_OM_PRIMITIVE_POINTS = 43430,
			RoamerGUI_OM_PRIMITIVE_SNAP_POINTS = 43444,
			RoamerGUI_OM_PRIMITIVE_TEXT = 43557 + 48,
			RoamerGUI_OM_COLLISION_DETECTION = 43483,
			RoamerGUI_OM_AUTO_CROUCH = 43556,
			RoamerGUI_OM_GRAVITY = 43484,
			RoamerGUI_OM_THIRD_PERSON = 43485,
			RoamerGUI_OM_STRAIGHTEN = 43023,
			RoamerGUI_OM_ALIGN_X = 43001,
			RoamerGUI_OM_ALIGN_Y = 43002,
			RoamerGUI_OM_ALIGN_Z = 43004,
			RoamerGUI_OM_ANIM_DROPDOWN = 43557 - 232,
			RoamerGUI_OM_ANIM_REWIND = 43185,
			RoamerGUI_OM_ANIM_STEP_BACK = 43202,
			RoamerGUI_OM_ANIM_REVERSE_PLAY = 43186,
			RoamerGUI_OM_ANIM_PAUSE = 43187,
			RoamerGUI_OM_ANIM_PLAY = 43188,
			RoamerGUI_OM_ANIM_RECORD = 43193,
			RoamerGUI_OM_ANIM_STOP = 43195,
			RoamerGUI_OM_ANIM_FFORWARD = 43196,
			RoamerGUI_OM_ANIM_STEP_FORWARD = 43201,
			RoamerGUI_OM_VP_ADD_CUT = 43220,
			RoamerGUI_OM_VP_ADD_ANIM = 43184,
			RoamerGUI_OM_VP_ORG_NEW_FOLDER = 43355,
			RoamerGUI_OM_VP_ORG_NEW = 43557 - 392,
			RoamerGUI_OM_VP_ORG_UPDATE = 43557 - 391,
			RoamerGUI_OM_VP_ORG_EDIT = 43557 - 390,
			RoamerGUI_OM_COPY_VIEW = 43557 - 336,
			RoamerGUI_OM_VP_DELETE = 43557 - 374,
			RoamerGUI_OM_VP_RENAME = 43557 - 86,
			RoamerGUI_OM_VP_SORT = 43557 + 20,
			RoamerGUI_OM_VP_COPY_NAME = 61452,
			RoamerGUI_OM_VP_ADD_COMMENT = 61453,
			RoamerGUI_OM_VP_TRANSFORM = 43557 + 43,
			RoamerGUI_OM_VP_ORG = 43557 - 519,
			RoamerGUI_OM_VIEW_XSECT_THUMBNAIL = 43557 - 394,
			RoamerGUI_OM_VIEW_PLAN_THUMBNAIL = 43557 - 395,
			RoamerGUI_OM_VIEW_SECTION_BAR = 43557 - 452,
			RoamerGUI_OM_VIEW_TILT = 43557 - 474,
			RoamerGUI_APP_ABOUT = 57664,
			RoamerGUI_SPEED_BENCHMARK = 43224,
			RoamerGUI_SPEED_TIME_ANIM = 43225,
			RoamerGUI_SPEED_SYSTEM_INFO = 43226,
			RoamerGUI_HELP_LICENSE = 43145,
			RoamerGUI_HELP_WEB = 43463,
			RoamerGUI_CONTEXT_HELP = 57669,
			RoamerGUI_HELP_FINDER = 57667,
			RoamerGUI_HELP = 57670,
			RoamerGUI_OM_MESSAGE_BOARD = 43227,
			RoamerGUI_OM_VIEW_TREE = 43168,
			RoamerGUI_OM_ATTRIB_BAR = 43301,
			RoamerGUI_OM_SELECTIONSETS_BAR = 43233,
			RoamerGUI_OM_FIND_BAR = 43232,
			RoamerGUI_OM_FIND_ITEM = 43290,
			RoamerGUI_OM_SHOW_SELECTION_SET = 43570,
			RoamerGUI_OM_SMARTTAGS = 43449,
			RoamerGUI_OM_HYPERLINK = 43256,
			RoamerGUI_OM_REDLINE = 43247,
			RoamerGUI_OM_MEASURE_TOREDLINE = 43579,
			RoamerGUI_OM_COLLAB_START = 43479,
			RoamerGUI_OM_COLLAB_DRIVE = 43480,
			RoamerGUI_OM_COLLAB_REFRESH = 43481,
			RoamerGUI_OM_HYPERLINKS_EDIT = 43333,
			RoamerGUI_MODE_DIMENSION = 43157,
			RoamerGUI_OM_MEASURE_PT_TO_PT = 43273,
			RoamerGUI_OM_MEASURE_PT_TO_MANY_PT = 43277,
			RoamerGUI_OM_MEASURE_PT_STRING = 43275,
			RoamerGUI_OM_MEASURE_ACCUM_PT = 43276,
			RoamerGUI_OM_MEASURE_ANGLE = 43465,
			RoamerGUI_OM_MEASURE_AREA = 43466,
			RoamerGUI_MEASURE_SHORTESTDIST = 43565,
			RoamerGUI_OM_MEASURE_TRANSFORM = 43562,
			RoamerGUI_OM_MEASURE_NAV = 43279,
			RoamerGUI_REDLINE_LINE = 43248,
			RoamerGUI_REDLINE_LINE_STRING = 43287,
			RoamerGUI_REDLINE_TAG = 43249,
			RoamerGUI_REDLINE_PEN = 43259,
			RoamerGUI_REDLINE_ELLIPSE = 43251,
			RoamerGUI_REDLINE_CLOUD = 43252,
			RoamerGUI_REDLINE_TEXT = 43255,
			RoamerGUI_REDLINE_ERASE = 43254,
			RoamerGUI_MSG_ADD_COMMENT = 43245,
			RoamerGUI_MSG_EDIT_COMMENT = 43502,
			RoamerGUI_MSG_DELETE_COMMENT = 43246,
			RoamerGUI_REVIEW_LINKS_ADDLINKS = 43368,
            RoamerGUI_OM_TRACKBACK = 43575,
			RoamerGUI_REVIEW_RENUMBER_IDS = 43569,
			RoamerGUI_REVIEW_RENUMBER_TAG_IDS = 43574,
			RoamerGUI_TAGS_MNU_FIND = 43496,
			RoamerGUI_TAGS_MNU_PREV = 43497,
			RoamerGUI_TAGS_MNU_NEXT = 43498,
			RoamerGUI_TAGS_MNU_CURRENT = 43499,
			RoamerGUI_TAGS_MNU_FIND_FIRST = 43500,
			RoamerGUI_TAGS_MNU_FIND_LAST = 43501,
			RoamerGUI_WINDOW_SPLIT = 57653,
			RoamerGUI_FRAME_SPLIT_HORIZ = 43179,
			RoamerGUI_FRAME_SPLIT_VERT = 43180,
			RoamerGUI_VIEW_STEREO = 43572,
			RoamerGUI_VIEW_FULLSCREEN = 43571,
			RoamerGUI_VIEW_RENDERWND_OPTS = 43567,
			RoamerGUI_VIEW_STEREO_OPTIONS = 43573,
			RoamerGUI_OM_STATS_MEM_ALLOC_CALC = 43473,
			RoamerGUI_OM_STATS_MEM_ALLOC_GRAPH = 43474,
			RoamerGUI_OM_STATS_MEM_USAGE_CALC = 43475,
			RoamerGUI_OM_STATS_MEM_USAGE_GRAPH = 43476,
			RoamerGUI_OM_STATS_TIME_AVG = 43088,
			RoamerGUI_OM_STATS_FRAME_AVG = 43094,
			RoamerGUI_OM_STATS_RATE_AVG = 43092,
			RoamerGUI_OM_STATS_TIME_GRAPH = 43086,
			RoamerGUI_OM_STATS_RATE_GRAPH = 43087,
			RoamerGUI_DataTools = 43601
		}

	/// <summary>
	/// Pure pass-through; nothing is cached here, so each call reflects the current native state.
	/// </summary>
	public static bool IsAutomated() 
		{	
			return Module1.IsAutomated();
		}

		public static unsafe void HideProgress()
		{
			// g_main_frame points at the frame pointer, so it is dereferenced once; null means the
			// main frame has not been created yet.
			Frame* frame = *(Frame**)Module1.g_main_frame;
			if (frame != null)
			{
				Module1.nwui_Remove_Or_Ghost_Progress(frame);
			} 
			else
			{
				// Not ready, so hide splash screen if any
				App* app = Module1.nwui_get_app();
				if (app != null)
					Module1.nwui_RemoveSplashScreen(app);
			}
		}

		/// <summary>
		/// Unlike HideProgress there is no splash-screen fallback, so before the frame exists this
		/// does nothing.
		/// </summary>
		public static unsafe void ShowProgress()
		{
			Frame* frame = *(Frame**)Module1.g_main_frame;
			if (frame != null)
				Module1.nwui_Show_Ghosted_Progress(frame);
		}

		/// <summary>
		/// The same fallback branch HideProgress uses, callable on its own; it does nothing when no
		/// app object exists.
		/// </summary>
		public static unsafe void RemoveSplashScreen()
		{
			// Not ready, so hide splash screen if any
			App* app = Module1.nwui_get_app();
			if (app != null)
				Module1.nwui_RemoveSplashScreen(app);
		}

		/// <summary>
		/// Enable and Disable are separate native calls and this class keeps no count, so pairing
		/// them is left to the caller.
		/// </summary>
		public static void EnableProgressWhenAutomated()
		{
			Module1.EnableProgressWhenAutomated();
		}

		public static void DisableProgressWhenAutomated()
		{
			Module1.DisableProgressWhenAutomated();
		}

		/// <summary>
		/// Paired with SetCOMAutomationAction below; both go straight to native functions and no
		/// copy of the flag is kept here.
		/// </summary>
		public static bool IsCOMAutomationAction()
		{
			return Module1.IsCOMAutomationAction();
		}

		public static void SetCOMAutomationAction(bool b)
		{
			Module1.nwui_SetCOMAutomationAction(b);
		}

		/// <summary>
		/// Answers false without asking native code when no app object exists.
		/// </summary>
		public static bool IsSplashScreenDisplayed()
		{
			unsafe
			{
				App* app = Module1.nwui_get_app();
				if (app != null)
					return Module1.nwui_IsSplashScreenDisplayed(app);
				return false;
			}
		}

		// show the CIP dialog, if it is not already displayed.
		public static unsafe void DisplayCIPDialog()
		{
			Frame* frame = *(Frame**)Module1.g_main_frame;
			Module1.nwui_Show_CIP_Dialog(frame, false);
		}

		/// <summary>
		/// Walks active document, then its active view, then that view's camera, returning null as
		/// soon as the document or the view is missing.
		/// </summary>
		public static unsafe LcOmViewer* EditViewer()
		{
			Doc* doc = *(Doc**)Module1.g_active_doc;
			if (doc == null)
				return null;
			// The document pointer is viewed as an LcOmDoc to ask for its active view.
			View* view = (View*)Module1.omdoc_active_view((LcOmDoc*)doc);
			if (view == null)
				return null;
			// The view is cast to LcOmView to get its camera as an LcOmViewer; callers must handle
			// the null returns above.
			return Module1.omview_get_cast_camera((LcOmView*)view);
		}

		/// <summary>
		///Returns false if a modal dialog box is active when we receive the close system command
		/// </summary> 
		public static unsafe bool CanCloseDoc()
		{
		    // The active document pointer is handed over as read, null included, so the whole
		    // answer comes from native code.
		    return Module1.nwui_can_close_doc(*(Doc**)Module1.g_active_doc);
		}

		/// <summary>
		/// Plain static flag backed by s_closing, false until a caller sets it; setting it triggers
		/// nothing in this class.
		/// </summary>
		public static bool Closing
		{
			set 
			{
				s_closing = value;
			}
			get
			{
				return s_closing;
			}
		}

		static bool s_closing = false;

		/// <summary>
		/// The core view object is fetched from omview_core on every call rather than stored.
		/// </summary>
		public static unsafe void OnActivateApp(bool active)
		{
			Module1.omview_activate(Module1.omview_core(), active);
		}

		/// <summary>
		/// Answer TRUE if the current code is part of the processing in the windows CWinApp::EnableModelessDialog method
		/// which calls EnableWindow function and causes the "deactivated" message to be generated.\n
		/// Note:- we use this to detect whether we are simply disabling the parent window for modal panes
		/// so that we don't think that we are really deactivated.
		/// </summary> 
		public static unsafe bool IsInAppEnableWindowCode()
		{
			// The native flag is an integer; any nonzero value counts as being inside that code.
			return (*Module1.g_b_in_enable_modeless_code != 0);
		}

		/// <summary>
		/// Get the current transparency value (in the range 0.0 to 1.0)
		/// </summary> 
		public static unsafe double CurrentTransparency
		{
			get
			{
				Doc *doc = *(Doc **)Module1.g_active_doc;
				// Reads the document's user material; when there is none the getter reports 0.0.
				LcOglMaterial *oglMat = Module1.omview_user_material(doc);
				if(oglMat != null)
				{
					return Module1.lcogl_get_material_user_transparency(oglMat);
				}
				return 0.0;
			}
			set // range 0.0 to 1.0
			{
				Doc *doc = *(Doc **)Module1.g_active_doc;
				// With no active document the assignment is silently dropped.
				if (doc == null)
					return;
				LcOmDoc *omDoc = (LcOmDoc *)doc;
				LcOpKernelEx *lcOpKernEx = (LcOpKernelEx *)Module1.omdoc_opkernelex(omDoc);
				DocState *docState = (DocState *)doc;
				// Applies the value to the current selection set through the operator kernel,
				// narrowing it to float (0.25 becomes 0.25f); nothing here clamps it to 0..1.
				Module1.omoperator_set_transparency(lcOpKernEx, Module1.GetCurrentSelectionSetWithoutMemory(docState), (float)value);
			}
		}

		/// <summary>
		///Get the current diffuse value 
		///colour (range 0..1)
		/// </summary> 
		public static unsafe Autodesk.Pelvotor.Api.Color CurrentDiffuse
		{
			get
			{	
				Doc *doc = *(Doc **)Module1.g_active_doc;
				LcOglMaterial *oglMat = Module1.omview_user_material(doc);
				if(oglMat != null)
				{
					LcOglVec3f *rgb_col = Module1.lcogl_get_material_user_diffuse(oglMat);
					// floats is read as three consecutive components at offsets 0, 1 and 2, and a
					// new Color is built on every get.
					return new Autodesk.Pelvotor.Api.Color(*(rgb_col->floats + 0), *(rgb_col->floats + 1), *(rgb_col->floats + 2));
				}
				// Null rather than a default colour when there is no user material, so callers
				// must check.
				return null;
			}
		}

		/// <summary>
		/// Do a quick find next
		/// </summary> 
		public static unsafe void QuickFindNext()
		{
			Doc *doc = *(Doc **)Module1.g_active_doc;
		    // Continues the quick find on whatever document is active at call time.
		    Module1.nwui_quickfind_next(doc);
		}

		/// <summary>
		/// Expects an open document with a partition; GetPartitionLinearUnitsSafe below is the
		/// checked variant.
		/// </summary>
		public static unsafe Autodesk.Pelvotor.Api.Units GetPartitionLinearUnits()
		{
			Doc *doc = *(Doc **)Module1.g_active_doc;
			LcOaPartition *part = Module1.odoc_imp_partition(doc);
			return Module1.omdoc_linear_units(part);
		}

		// is same as previous function, but safe for naughty callers, that call us when we cannot do (yet):
		// into is only vaid when function returns true
		public static unsafe bool GetPartitionLinearUnitsSafe(out Autodesk.Pelvotor.Api.Units into)
		{
			Doc *doc = *(Doc **)Module1.g_active_doc;
			// Each missing link, first the document and then the partition, returns false with
			// into set to default, because an out parameter must be assigned on every path.
			if (doc == null)
			{
				into = default(Autodesk.Pelvotor.Api.Units);
				return false;
			}
			LcOaPartition *part = Module1.odoc_imp_partition(doc);
			if (part == null)
			{
				into = default(Autodesk.Pelvotor.Api.Units);
				return false;
			}
			into = Module1.omdoc_linear_units(part);
			return true;
		}

		/// <summary>
		/// Static slot holding a single hook: it starts as null and each set replaces the previous
		/// value.
		/// </summary>
		public static GlobalOptionsHook GlobalOptionsHookFunc
		{
		   get 
		   { 
				return s_globalopts_hook; 
			}
			set
			{
				s_globalopts_hook = value;
			}
		}

		/// <summary>
		/// Static tooltip state shared by every caller, starting with no callback and a time of
		/// zero.
		/// </summary>
		private static ITooltipCB s_tooltip_cb = null;
		private static long s_last_tooltip_time = 0;

        static unsafe ATL.NativeRange* s_last_string = null;

        static GlobalOptionsHook s_globalopts_hook = null;
	}
}
