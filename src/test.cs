using UnityEngine;
using System.Runtime.InteropServices;

public class test : MonoBehaviour
{
    [DllImport("winmm", EntryPoint = "joyGetPosEx")]
    public static extern int joyGetPosEx(int uJoyID, ref JOYINFOEX pji);
    JOYINFOEX infoEx;
    string currentButton;
    string currentAxis;
    float axisInput;
    public struct JOYINFOEX
    {
        /// <summary>
		/// 结构的尺寸，以字节为单位。
		/// </summary>
		public int dwSize;
        /// <summary>
        /// 指示哪些数据有效，在 joyGetPosEx初始化此成员的值。
        /// </summary>
        public int dwFlags;
        /// <summary>
        /// 坐标轴X的位置
        /// </summary>
        public int dwXpos;
        /// <summary>
        /// 坐标轴Y的位置
        /// </summary>
        public int dwYpos;
        /// <summary>
        /// 坐标轴Z轴的值
        ///注意：当第四个轴是滑块时，安装Window 9x/Me,你在dwZpos中可以直接获得 第四个轴的位置。
        ///     当第四个轴是滑块时，Window 2000, XP,使用dwZpos只能得到第五个轴的位置
        ///     建议安这样的方式处理： 在Window 9x/Me使用 dwZpos 直接获第四轴的位置，在Window NT/2000 using  dwRpos.
        /// </summary>
        public int dwZpos;
        /// <summary>
        /// 坐标轴第四个轴的位置,所谓第四个轴也就是旋转轴
        /// </summary>
        public int dwRpos;
        /// <summary>
        /// 坐标轴第五轴的位置
        /// </summary>
        public int dwUpos;
        /// <summary>
        /// 坐标轴第六轴的位置
        /// </summary>
        public int dwVpos;
        /// <summary>
        /// 16个按钮状态
        /// </summary>
        public int dwButtons;
        /// <summary>
        /// 16个按钮状态中，总共有多少个按钮
        /// </summary>
        public int dwButtonNumber;
        /// <summary>
        /// 视角类型
        /// </summary>
        public int dwPOV;
        public int dwReserved1;

        public int dwReserved2;

    }

	void Start()
	{
        infoEx = new JOYINFOEX(); 
        // dwSize must hold the struct's byte size before joyGetPosEx is called; it is measured,
        // not hard-coded.
        infoEx.dwSize = Marshal.SizeOf(typeof(JOYINFOEX));
        infoEx.dwFlags = 128;
    }

	void Update ()
    {
        getButton();
	}

    private void getButton()
    {

        // Polls joystick 0 every frame; a nonzero return means no reading, and nothing is logged.
        int error = joyGetPosEx(0, ref infoEx);

        if (error == 0)
        {
            // Bit 4 is reported as button(5), so labels are 1-based; bits 0 to 3 are skipped.
            int current = 1 << 4;//mask bit 5, the first four buttons are axis (not actually, but whatever)
            string curString = string.Empty;
            //My joystick has 27 buttons, so don't mask more than 27;
            for (int i = 5; i < 32; i++)
            {

                // Tests bits 4 to 30; bit 31 is never checked. Example: dwButtons = 0x30 logs
                // "button(5)button(6)".
                if ((infoEx.dwButtons & current) > 0)
                {
                    curString += string.Format("button({0})", i);
                }
                current <<= 1;
            }

            // Logs an empty line when no button from 5 upward is held.
            Debug.Log(curString);
        }
    }
    }
