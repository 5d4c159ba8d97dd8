namespace SelvaTix
{
	/// <summary>
	/// Hashtable keys of the object data; a key is the member's name (KEYS_ENUM.X.ToString()),
	/// the same string the other classes write and read.
	/// </summary>
	public enum KEYS_ENUM
	{
		TYPE,
		DRAW_TYPE,
		IS_CLOSED,
		PATH_POINTS,
		KEEP_ORIGINAL,
		RECTANGLE,
		ROTATE,
		LEFT_TOP,
		IMAGE,
		IMAGE_WIDTH,
		IMAGE_HEIGHT,
		DIM_LOCATION,
		DIM_VALUE,
		DIM_ANGLE,
		DIM_ANCHOR,
		FILLED_ANCHOR,
		DIM_COLOR,
		DIM_FONT,
		DECIMAL_SEPARATOR,
		PRECISION,
		FRACTION_HIGHER,
		PREFIX,
		SUFFIX,
		HAS_BEGIN_ANCHOR,
		HAS_END_ANCHOR,
		HAS_BEGIN_SIDE,
		HAS_END_SIDE
	}

	/// <summary>
	/// Hashtable keys of the object data, used directly as keys (ht[ObjectData.TYPE]); each equals
	/// the string key the other classes write and read.
	/// </summary>
	public class ObjectData
	{
		public const string TYPE = "TYPE";
		public const string DRAW_TYPE = "DRAW_TYPE";
		public const string ACTION_TYPE = "ACTION_TYPE";
		public const string PATH_POINTS = "PATH_POINTS";
		public const string KEEP_ORIGINAL = "KEEP_ORIGINAL";
		public const string RECTANGLE = "RECTANGLE";
		public const string CENTER = "CENTER";
		public const string RADIUS = "RADIUS";
		public const string BEGIN_ANGLE = "BEGIN_ANGLE";
		public const string END_ANGLE = "END_ANGLE";
		public const string SWEEP_ANGLE = "SWEEP_ANGLE";
		public const string IS_DEGREE = "IS_DEGREE";
		public const string TEXT_INSIDE = "TEXT_INSIDE";
		public const string ANGULAR_ANCHOR_INSIDE = "ANGULAR_ANCHOR_INSIDE";
		public const string FRACTION_HIGHER = "FRACTION_HIGHER";
		public const string DIM_COLOR = "DIM_COLOR";
		public const string GRAPHICS = "GRAPHICS";
		public const string INTEGER = "INTEGER";
		public const string FRACTION = "FRACTION";
		public const string DRAW_DEMO = "DRAW_DEMO";
		public const string DRAWING = "DRAWING";
	}

	/// <summary>
	/// Cursor kinds for CGarveLinView.setCursor(int), whose switch knows 0 (selection cursor) and
	/// 1 (cross).
	/// </summary>
	public class DDMouseCursorType
	{
		public const int CURSOR_ARROW = 1;
	}
}
