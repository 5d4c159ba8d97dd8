using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ListViewEx;


namespace Tools
{
    #region 枚举变量

    /// <summary>
    /// 对话框的响应
    /// </summary>
    public enum DIALOG_REPEAT
    {
        NULL,
        POINT,
        CIRCLE_ELLIPSE,
        RECTANGLE,
        ROTATE_CENTER,
        ROTATE_OBJECT,
        POLAR_CENTER,
        POLAR_OBJECT,
        ARCH,
        POLYGON,
        BLOCK_DEFINITION_PICK_POINT,
        BLOCK_DEFINITION_PICK_OBJECT,
        BLOCK_DEFINITION_QUICK_SELECT,
        SCALE_PICK_POINTS,
        SCALE_SELECT_OBJECTS,
        GRADIENT_TEXT,
        TABLE_WINDOW_BOUNDARY,
        TABLE_FIRST_POINT,
        TABLE_SECOND_POINT,
        IMPORT_RELATED_POINT,
        MOVE_COPY,
        MOVE_COPY_SELECTION,
        ARRAY_COPY_SELECTION,
        CLICK_COORD_ORIGIN,
        PRINT_PICK_POINT,
        PRINT_PICK_OBJECT,
        PRINT_SELECT_OBJECTS
    }

    /// <summary>
    /// 绘图的类型
    /// </summary>
    [Serializable]
    public enum DRAW_TYPE
    {
        /// <summary>
        /// 等待状态
        /// </summary>
        STAND_BY = 0,
        /// <summary>
        /// 直线
        /// </summary>
        LINE = 1,
        /// <summary>
        /// 构造线
        /// </summary>
        CONSTRUCTION_LINE = 2,
        /// <summary>
        /// 射线
        /// </summary>
        RAY = 3,
        /// <summary>
        /// 封口线
        /// </summary>
        CAP_LINE = 4,
        /// <summary>
        /// 多段线
        /// </summary>
        POLY_LINE = 5,
        /// <summary>
        /// 填充多边形
        /// </summary>
        WIPEOUT = 6,
        /// <summary>
        /// 多线
        /// </summary>
        MULTI_LINE = 7,
        /// <summary>
        /// 多边形
        /// </summary>
        POLYGON = 8,
        /// <summary>
        /// 矩形多边形
        /// </summary>
        POLYGON_RECT = 9,
        /// <summary>
        /// 顶点与半径多边形
        /// </summary>
        POLYGON_POINT_RADIUS = 10,
        /// <summary>
        /// 曲线
        /// </summary>
        CURVE = 11,
        /// <summary>
        /// 封闭曲线
        /// </summary>
        CLOSED_CURVE = 12,
        /// <summary>
        /// 绘制弧线
        /// </summary>
        DRAW_ARCH = 13,
        /// <summary>
        /// 构造弧线
        /// </summary>
        CONSTRUCT_ARCH = 14,
        /// <summary>
        /// 圆
        /// </summary>
        CIRCLE = 15,
        /// <summary>
        /// 椭圆
        /// </summary>
        ELLIPSE = 16,
        /// <summary>
        /// 矩形
        /// </summary>
        RECTANGLE = 17,
        /// <summary>
        /// 徒手草图
        /// </summary>
        FREE_HAND_DRAW = 18,
        /// <summary>
        /// 云线
        /// </summary>
        POLY_CLOUD = 19,
        /// <summary>
        /// 文本
        /// </summary>
        TEXT = 20,
        /// <summary>
        /// 限制宽度文本
        /// </summary>
        LIMITED_TEXT = 21,
        /// <summary>
        /// 多行文本
        /// </summary>
        RICH_TEXT = 22,
        /// <summary>
        /// 渐变文本
        /// </summary>
        GRADIENT_TEXT = 23,
        /// <summary>
        /// 点
        /// </summary>
        POINT = 24,
        /// <summary>
        /// 图案填充
        /// </summary>
        HATCH = 25,
        /// <summary>
        /// 渐变填充
        /// </summary>
        GRADIENT_HATCH = 26,
        /// <summary>
        /// 图片
        /// </summary>
        IMAGE = 27,
        /// <summary>
        /// 块
        /// </summary>
        BLOCK = 28,
        /// <summary>
        /// 移动
        /// </summary>
        MOVE = 29,
        /// <summary>
        /// 复制
        /// </summary>
        COPY = 30,
        /// <summary>
        /// 阵列
        /// </summary>
        ARRAY = 31,
        /// <summary>
        /// 旋转
        /// </summary>
        ROTATE = 32,
        /// <summary>
        /// 环形阵列
        /// </summary>
        POLAR_COPY = 33,

        /// <summary>
        /// 线性标注
        /// </summary>
        DIM_LINEAR = 34,
        /// <summary>
        /// 对齐标注
        /// </summary>
        DIM_ALIGNED = 35,
        /// <summary>
        /// 半径标注
        /// </summary>
        DIM_POLAR_RADIUS = 36,
        /// <summary>
        /// 直径标注
        /// </summary>
        DIM_POLAR_DIAMETER = 37,
        /// <summary>
        /// 角度标注
        /// </summary>
        DIM_ANGULAR = 38,

        /// <summary>
        /// 拉伸
        /// </summary>
        STRETCH = 39,
        /// <summary>
        /// 拉长
        /// </summary>
        LENGTHEN = 40,

        /// <summary>
        /// 通过增量拉长
        /// </summary>
        LENGTHEN_DELTA = 41,

        /// <summary>
        /// 通过百分比拉长
        /// </summary>
        LENGTHEN_PERCENT = 42,
        /// <summary>
        /// 通过总增量拉长
        /// </summary>
        LENGTHEN_TOTAL = 43,


        /// <summary>
        /// 圆角
        /// </summary>
        FILLET = 44,
        /// <summary>
        /// 倒角
        /// </summary>
        CHAMFER = 45,


        /// <summary>
        /// 打断
        /// </summary>
        BREAK = 46,
        /// <summary>
        /// 打断点处打断线
        /// </summary>
        BREAK_LENGTH = 47,
        /// <summary>
        /// 打断圆
        /// </summary>
        BREAK_ANGLE = 48,

        /// <summary>
        /// 增加一个多段线顶点
        /// </summary>
        ADDING_NODE = 49,
        /// <summary>
        /// 修剪
        /// </summary>
        TRIM = 50,
        /// <summary>
        /// 延伸
        /// </summary>
        EXTEND = 51,
        /// <summary>
        /// 镜像
        /// </summary>
        MIRROR = 52,
        /// <summary>
        /// 偏移
        /// </summary>
        OFFSET = 53,
        /// <summary>
        /// 缩放比例
        /// </summary>
        SCALE = 54,
        /// <summary>
        /// 接合
        /// </summary>
        JOIN = 55,


        /// <summary>
        /// 视图：实时缩放
        /// </summary>
        ZOOM_REALTIME = 56,
        /// <summary>
        /// 视图：缩放到上一个
        /// </summary>
        ZOOM_PREVIOUS = 57,
        /// <summary>
        /// 视图：动态缩放
        /// </summary>
        ZOOM_DYNAMIC = 58,
        /// <summary>
        /// 视图：窗口缩放
        /// </summary>
        ZOOM_WINDOW = 59,
        /// <summary>
        /// 视图：比例缩放
        /// </summary>
        ZOOM_SCALE = 60,
        /// <summary>
        /// 视图：中心缩放
        /// </summary>
        ZOOM_CENTER = 61,
        /// <summary>
        /// 视图：放大
        /// </summary>
        ZOOM_IN = 62,
        /// <summary>
        /// 视图：缩小
        /// </summary>
        ZOOM_OLUT = 63,
        /// <summary>
        /// 视图：全部缩放
        /// </summary>
        ZOOM_ALL = 64,
        /// <summary>
        /// 视图：范围缩放
        /// </summary>
        ZOOM_EXTENT = 65,

        /// <summary>
        /// 视图：实时平移
        /// </summary>
        PAN_REAL = 66,
        /// <summary>
        /// 视图：定点平移
        /// </summary>
        PAN_POINT = 67,
        /// <summary>
        /// 视图：向左平移
        /// </summary>
        PAN_LEFT = 68,
        /// <summary>
        /// 视图：向右平移
        /// </summary>
        PAN_RIGHT = 69,
        /// <summary>
        /// 视图：向上平移
        /// </summary>
        PAN_UP = 70,
        /// <summary>
        /// 视图：向下平移
        /// </summary>
        PAN_DOWN = 71,

        /// <summary>
        /// 距离测试
        /// </summary>
        INFO_DISTANCE = 72,
        /// <summary>
        /// 测量长度
        /// </summary>
        INFO_LENGTH = 73,
        /// <summary>
        /// 测量角度
        /// </summary>
        INFO_ANGLE = 74,
        /// <summary>
        /// 测量面积
        /// </summary>
        INFO_AREA = 75,
        /// <summary>
        /// 查询属性
        /// </summary>
        INFO_PROPERTY = 76,
        /// <summary>
        /// 匹配格式与属性
        /// </summary>
        OBJECT_MATCHING = 77,
        /// <summary>
        /// 绘制表格
        /// </summary>
        TABLE = 78,
        /// <summary>
        /// 动态拉长：拾取直线后以点击点定新端点
        /// </summary>
        LENGTHEN_DYNAMIC = 79,
        /// <summary>
        /// 渐变文本：以页面坐标放置
        /// </summary>
        TEXT_GRADIENT = 80,
        /// <summary>
        /// 细节修改
        /// </summary>
        DETAIL_MODIFY = 81,
        /// <summary>
        /// 编辑表格单元文字
        /// </summary>
        TABLE_CELL = 82,
        /// <summary>
        /// 引线
        /// </summary>
        DIALOG_LEADER = 83,
        /// <summary>
        /// 样条线预览
        /// </summary>
        DIALOG_SPINE = 84,
        /// <summary>
        /// 缩放预览
        /// </summary>
        DIALOG_ZOOM_PREVIEW = 85,
        /// <summary>
        /// 椭圆多边形
        /// </summary>
        POLYGONELLIPSE = 86,
        /// <summary>
        /// 五点弧线
        /// </summary>
        FIVEARCH = 87,
        /// <summary>
        /// 实心圆
        /// </summary>
        SOLID_CIRCLE = 88,
        /// <summary>
        /// 四分之一圆
        /// </summary>
        QUARTER_CIRCLE = 89,
        /// <summary>
        /// 抛物线
        /// </summary>
        PARABOLOID = 90,
        /// <summary>
        /// 多段带
        /// </summary>
        POLY_BAND = 91,
        /// <summary>
        /// 两弧一线
        /// </summary>
        NS_2ARCS_1_LINE = 92,
        /// <summary>
        /// 一弧一线
        /// </summary>
        NS_ARC_1_LINE = 93,
        /// <summary>
        /// 螺旋一线
        /// </summary>
        NS_SPIRE_1_LINE = 94,
        /// <summary>
        /// 多重多边形
        /// </summary>
        MULTI_POLYGON = 95,
        /// <summary>
        /// 大量文本
        /// </summary>
        MASS_TEXT = 96,
        /// <summary>
        /// 圆内大量文本
        /// </summary>
        MASS_TEXT_CIRCLE = 97,
        /// <summary>
        /// 矩形内大量文本
        /// </summary>
        MASS_TEXT_RECT = 98,
        /// <summary>
        /// 删除
        /// </summary>
        EDIT_ERASE = 99,
        /// <summary>
        /// 组合
        /// </summary>
        EDIT_GROUP = 100,
        /// <summary>
        /// 取消组合
        /// </summary>
        EDIT_UNGROUP = 101,
        /// <summary>
        /// 计数
        /// </summary>
        INFO_COUNTER = 102,
        /// <summary>
        /// 图元基类
        /// </summary>
        BASE = 103,
        /// <summary>
        /// 画笔
        /// </summary>
        DT_PEN = 104,
        /// <summary>
        /// 马赛克
        /// </summary>
        DT_MOSAIC = 105,
        /// <summary>
        /// 点斑
        /// </summary>
        DT_SPOTPOINT = 106,
        /// <summary>
        /// 像素点
        /// </summary>
        DT_PIXELPOINT = 107,
        /// <summary>
        /// 光谱图案
        /// </summary>
        DT_SEPCTRUM = 108,
        /// <summary>
        /// 交替图案
        /// </summary>
        DT_ALTERNATELY = 109,
        /// <summary>
        /// MATCHBUDGEN图案
        /// </summary>
        DT_MATCHBUDGEN = 110,
        /// <summary>
        /// 烟花图案
        /// </summary>
        DT_FIREWORKS = 111,
        /// <summary>
        /// 可点菱形图案
        /// </summary>
        DT_DIAMOND_POINTABLE = 112,
        /// <summary>
        /// 不可点菱形图案
        /// </summary>
        DT_DIAMOND_UNPOINTABLE = 113,
        /// <summary>
        /// 三角图案
        /// </summary>
        DT_TRIANGLE = 114,
        /// <summary>
        /// 自动矩形
        /// </summary>
        AutoRectangle = 115,
        /// <summary>
        /// 树
        /// </summary>
        Tree = 116

    };

    /// <summary>
    /// 线型颜色、线宽等对象的来源
    /// </summary>
    [Serializable]
    public enum APPEARANCE_TYPE
    {
        /// <summary>
        /// 来源系统
        /// </summary>
        BY_SYSTEM = 0,
        /// <summary>
        /// 属性层
        /// </summary>
        BY_LAYER = 1,
        /// <summary>
        /// 所属块
        /// </summary>
        BY_BLOCK = 2

    };

    /// <summary>
    /// 执行动作类型
    /// </summary>
    [Serializable]
    public enum ACTION_TYPE
    {
        /// <summary>
        /// 创建
        /// </summary>
        CREATED = 0,
        /// <summary>
        /// 删除
        /// </summary>
        DELETED = 1,
        /// <summary>
        /// 移动
        /// </summary>
        MOVED = 2,
        /// <summary>
        /// 修改
        /// </summary>
        MODIFIED = 3,
        /// <summary>
        /// 类型转换
        /// </summary>
        CONVERTED = 4,
        /// <summary>
        /// 撤销
        /// </summary>
        UNDO = 5,
        /// <summary>
        /// 重复
        /// </summary>
        REDO = 6

    };

    /// <summary>
    /// 矩形框对角定位的类型
    /// </summary>
    [Serializable]
    public enum RECTANGLE_DIRECTION
    {
        /// <summary>
        /// 空
        /// </summary>
        NULL,
        /// <summary>
        /// 起点左上角定位
        /// </summary>
        TOP_LEFT2BOTTOM_RIGHT,
        /// <summary>
        /// 起点左下角定位
        /// </summary>
        BOTTOM_LEFT2TOP_RIGHT,
        /// <summary>
        /// 起点右下角定位
        /// </summary>
        BOTTOM_RIGHT2TOP_LEFT,
        /// <summary>
        /// 起点右上角定位
        /// </summary>
        TOP_RIGHT2BOTTOM_LEFT

    };

    /// <summary>
    /// 匹配类型变量
    /// </summary>
    [Serializable]
    public enum OBJECT_MATCHING
    {
        /// <summary>
        /// 空
        /// </summary>
        NULL,
        /// <summary>
        /// 层
        /// </summary>
        LAYER,
        /// <summary>
        /// 颜色
        /// </summary>
        COLOR,
        /// <summary>
        /// 线型
        /// </summary>
        DASH_STYPE,
        /// <summary>
        /// 线宽
        /// </summary>
        THINKNESS,
        /// <summary>
        /// 颜色、线型与线宽
        /// </summary>
        COLOR_DASH_THINK,

        /// <summary>
        /// 层、颜色、线型与线宽
        /// </summary>
        LAYER_COLOR_DASH_THINK,

        /// <summary>
        /// 文字字体名
        /// </summary>
        FONT_NAME,
        /// <summary>
        /// 文字字体大小
        /// </summary>
        FONT_SIZE,
        /// <summary>
        /// 文字旋转角
        /// </summary>
        ROTATE_ANGLE,
        /// <summary>
        /// 图片尺寸
        /// </summary>
        IMAGE_SIZE,
        /// <summary>
        /// 标注样式
        /// </summary>
        DIMSION_STYLE,

        /// <summary>
        /// 冻结与解冻层
        /// </summary>
        FROSEN_THAW


    };

    /// <summary>
    /// 填充图案类型
    /// </summary>
    [Serializable]
    public enum HATCH_TYPE
    {
        /// <summary>
        /// 空
        /// </summary>
        NULL,
        /// <summary>
        /// 填充区域为多边形
        /// </summary>
        POLYGON,
        /// <summary>
        /// 头尾接合后以封闭曲线为边界
        /// </summary>
        JOIN_END_CURVE,
        /// <summary>
        /// 封闭曲线为边界
        /// </summary>
        CLOSED_CURVE,
        /// <summary>
        /// 填充区域为圆
        /// </summary>
        CIRCLE,
        /// <summary>
        /// 填充区域为椭圆
        /// </summary>
        ELLIPSE,
        /// <summary>
        /// 填充区域为矩形
        /// </summary>
        RECTANGLE,
        /// <summary>
        /// 填充区域为云线
        /// </summary>
        POLY_CLOUD,
        /// <summary>
        /// 光谱图案
        /// </summary>
        HT_SEPCTRUM,
        /// <summary>
        /// 交替图案
        /// </summary>
        HT_ALTERNATELY,
        /// <summary>
        /// MATCHBUDGEN图案
        /// </summary>
        HT_MATCHBUDGEN,
        /// <summary>
        /// 烟花图案
        /// </summary>
        HT_FIREWORKS,
        /// <summary>
        /// 菱形点图案
        /// </summary>
        HT_DIAMONDPOINT,
        /// <summary>
        /// 三角图案
        /// </summary>
        HT_TRIANGLE
    };

    /// <summary>
    /// 渐变的模式
    /// </summary>
    [Serializable]
    public enum GRADIENT_MODEL
    {
        /// <summary>
        /// 空
        /// </summary>
        NULL,
        /// <summary>
        /// 水平渐变
        /// </summary>
        HORIZONTAL,
        /// <summary>
        /// 垂直渐变
        /// </summary>
        VERTICAL,
        /// <summary>
        /// 反斜十字
        /// </summary>
        BACKWARD_DIAGONAL,
        /// <summary>
        /// 正斜十字
        /// </summary>
        FORWARD_DIAGONAL,
        /// <summary>
        /// 角度渐变
        /// </summary>
        ANGLE,
        /// <summary>
        /// 中心渐变
        /// </summary>
        CENTER
    };

    /// <summary>
    /// 渐变文本排列方式
    /// </summary>
    [Serializable]
    public enum GRADIENT_TEXT_ALIGNMENT
    {
        /// <summary>
        /// 空
        /// </summary>
        NULL,
        /// <summary>
        /// 居上靠左
        /// </summary>
        TOP_LEFE,
        /// <summary>
        /// 居上居中
        /// </summary>
        TOP_CENTER,
        /// <summary>
        /// 居上靠右
        /// </summary>
        TOP_RIGHT,
        /// <summary>
        /// 居中靠左
        /// </summary>
        MIDDLE_LEFE,
        /// <summary>
        /// 居中居中
        /// </summary>
        MIDDLE_CENTER,
        /// <summary>
        /// 居中靠右
        /// </summary>
        MIDDLE_RIGHT,
        /// <summary>
        /// 居下靠左
        /// </summary>
        BOTTOM_LEFE,
        /// <summary>
        /// 居下居中
        /// </summary>
        BOTTOM_CENTER,
        /// <summary>
        /// 居下靠右
        /// </summary>
        BOTTOM_RIGHT
    };

    /// <summary>
    /// 标定的位置
    /// </summary>
    [Serializable]
    public enum DIM_LOCATION
    {
        /// <summary>
        /// 空
        /// </summary>
        NULL,
        /// <summary>
        /// 左侧标注
        /// </summary>
        LEFT,
        /// <summary>
        /// 顶部标注
        /// </summary>
        TOP,
        /// <summary>
        /// 右侧标注
        /// </summary>
        RIGHT,
        /// <summary>
        /// 底侧标注
        /// </summary>
        BOTTOM
    };

    /// <summary>
    /// 光标类型，其值为CGarveLinView.setCursor所识别的编号
    /// </summary>
    public enum CURSOR_TYPE
    {
        /// <summary>
        /// 选择光标
        /// </summary>
        CT_DEFAUT = 0,
        /// <summary>
        /// 十字光标
        /// </summary>
        CT_POINTER = 1
    };
    #endregion

    /// <summary>
    /// 存储的相关列表和方法
    /// </summary>
    public class CData
    {
        #region ListViewEx相关方法

        /// <summary>
        /// listviewex添加带标签信息的项
        /// </summary>
        public void AddingListViewExItem(ref ListViewEx.ListViewEx lv, ArrayList al, string tag)
        {
            // An empty list adds no row at all, rather than a row with no text.
            if (al.Count == 0)
            {
                return;
            }

            // The first element becomes the item's main text and each later one a subitem, so the
            // list order must match the column order of the view. All elements must be strings or
            // the cast throws.
            string strTemp = (string)al[0];
            ListViewItem lvi = new ListViewItem(strTemp);
            for (int i = 1; i < al.Count; i++)
            {
                strTemp = (string)al[i];

                lvi.SubItems.Add(strTemp);
            }

            // The tag string is what identifies the row later; it is not shown in any column.
            lvi.Tag = tag;
            lv.Items.Add(lvi);
        }
        #endregion

        #region 下拉列表框相关方法

        /// <summary>
        /// 根据列表中的非重复项目重新填装下拉表框
        /// </summary>
        public void ReloadFilteredComboBox(ref ComboBox cb, ArrayList AL)
        {
            // Duplicates are removed before reloading, keeping the first occurrence of each value
            // in its original order, e.g. {"A","B","A","C"} fills the box with A, B, C.
            ArrayList alFiltered = GetDistinctItems(AL);

            ReloadComboBox(ref cb, alFiltered);
        }

        /// <summary>
        /// 根据列表中指定列数据重新填装下拉表框
        /// </summary>
        public void ReloadFilteredComboBox(ref ComboBox cb, ListView lv, int nColumn)
        {
            // Values are taken from one column of the list view in row order, so the combo box
            // lists each distinct cell text once, in the order first seen.
            ArrayList alFiltered = GetDistinctItems(lv, nColumn);

            ReloadComboBox(ref cb, alFiltered);
        }

        /// <summary>
        /// 根据列表重新填装下拉表框
        /// </summary>
        public void ReloadComboBox(ref ComboBox cb, ArrayList al)
        {
            // An empty list leaves the combo box untouched, so its previous items stay visible
            // instead of being cleared to nothing. Callers that need an empty box must clear it
            // themselves.
            if (al.Count == 0)
                return;

            // Items are cleared only after the empty check, and only the item list is reset; any
            // text typed in the edit part of the box is not touched by this call.
            cb.Items.Clear();

            string name = "";
            for (int i = 0; i < al.Count; i++)
            {
                // Every element must be a string; any other type makes the cast throw, which would
                // happen after the box has already been cleared.
                name = (string)al[i];
                cb.Items.Add(name);
            }
        }

        /// <summary>
        /// 获取列表中的非重复项目
        /// </summary>
        public ArrayList GetDistinctItems(ArrayList AL)
        {
            ArrayList alDistincted = new ArrayList();

            for (int i = 0; i < AL.Count; i++)
            {
                // Contains uses Equals, so strings compare by value and case; "Red" and "red" are
                // both kept. The scan is linear per item, so the whole pass is quadratic in the
                // list length.
                if (!alDistincted.Contains(AL[i]))
                    alDistincted.Add(AL[i]);
            }


            return alDistincted;

        }

        /// <summary>
        /// 获取列表中指定列的非重复项目
        /// </summary>
        public ArrayList GetDistinctItems(ListView lv, int nColumn)
        {
            ArrayList alDistincted = new ArrayList();
            string str = "";

            for (int i = 0; i < lv.Items.Count; i++)
            {
                // nColumn must be a valid subitem index for every row; column 0 is the item's main
                // text. A row with fewer subitems throws an out-of-range exception.
                str = lv.Items[i].SubItems[nColumn].Text.ToString();
                if (!alDistincted.Contains(str))
                    alDistincted.Add(str);
            }


            return alDistincted;

        }

        /// <summary>
        /// 填充颜色下拉框
        /// </summary>
        public void FillColorCombobox(ref ComboBox cbx, bool bByLayer, bool bByBlock, string strName)
        {
            // The ByLayer and ByBlock entries, when asked for, always come first, ahead of the
            // colour names, so their indices are 0 and 1 when both are present. Existing items are
            // not cleared first, so calling this twice appends a second full set.
            if (bByLayer)
            {
                cbx.Items.Add("ByLayer");
            }

            if (bByBlock)
            {
                cbx.Items.Add("ByBlock");
            }


            // The names come from the KnownColor enumeration, which includes system colour names
            // such as Control or WindowText as well as the named web colours.
            string[] names = Enum.GetNames(typeof(KnownColor));
            for (int i = 0; i < names.Length; i++)
            {
                string str = names[i];
                cbx.Items.Add(str);

                // The comparison is case-sensitive and exact; a name not in the list, or one of
                // ByLayer or ByBlock, leaves the selection unchanged. If a name matches, the
                // selected index is the position just added, counting any ByLayer and ByBlock
                // entries before it.
                if (str.Equals(strName))
                {
                    cbx.SelectedIndex = cbx.Items.Count - 1;
                }
            }
        }
        #endregion

        #region 颜色相关方法

        /// <summary>
        /// 从字符串获取颜色
        /// </summary>
        public Color ColorFromName(string strColorName)
        {
            // The colour converter accepts known colour names and other forms it understands; an
            // unrecognised string throws rather than returning an empty colour, so callers must
            // pass a valid name or catch the exception.
            return (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(strColorName);
        }
        #endregion

        #region 其它通用方法
        /// <summary>
        /// 判断区域是否相交
        /// </summary>
        public bool IsRegionsIntersected(Region reg0, Region reg1)
        {

            // A missing region is treated as no overlap rather than an error, so callers can pass
            // null for objects without a computed region.
            if (reg0 == null || reg1 == null)
            {
                return false;
            }


            // The matrix is never disposed here; it only serves as the identity transform for the
            // scan below.
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();

            // Intersect is applied to a copy of reg1, so neither of the caller's regions is
            // changed by this call.
            Region regOverlap = reg1.Clone();
            regOverlap.Intersect(reg0);

            // GetRegionScans splits the region into rectangles under the given transform; an
            // identity matrix keeps them in the region's own coordinates. An empty intersection
            // yields no rectangles, so a zero-length array means the regions do not overlap, while
            // regions that merely touch along an edge give no area and also count as not
            // intersecting.
            RectangleF[] rects = regOverlap.GetRegionScans(matrix);
            regOverlap.Dispose();
            return rects.Length > 0;

        }

        /// <summary>
        /// 输入验证
        /// </summary>
        public void ValidatingNumCombobox(object sender, CancelEventArgs e)
        {
            //检查是否为有效数字
            ComboBox cbx = (ComboBox)sender;

            string str = cbx.Text;

            float f = 0.0f;
            // Parsing follows the current culture, so the accepted decimal separator depends on
            // the user's settings. Cancelling keeps focus on the box until the text parses; an
            // empty box also fails and is held. The parsed value itself is not used.
            if (!float.TryParse(str, out f))
            {
                e.Cancel = true;
            }
        }
        #endregion
    }


    /// <summary>
    /// 画布缩放信息
    /// </summary>
    public struct CZoomPan
    {
        /// <summary>
        /// 大小
        /// </summary>
        public Size m_sScrollSize;
        /// <summary>
        /// 滚动位置
        /// </summary>
        public Point m_pScrollPos;
        /// <summary>
        /// 缩放系数
        /// </summary>
        public float m_fZoomFactor;
    }
}
