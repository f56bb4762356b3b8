/*
 * Shows GalrazoMsgBox modally, with a given title or a fixed one, and returns ShowDialog's result:
 * true after OK, false when the box is closed otherwise.
 */
using ConfigAp;

namespace ConfigAp
{
    public class MyMsgBox
    {
        public static bool? Show(string title,string text)
        {
            // new出刚定义的message窗体类
            GalrazoMsgBox message = new GalrazoMsgBox()
            {
                Title = title //窗体的主题
            };
            // The parameterless constructor is used because the text-taking one already calls
            // ShowDialog.
            message.MsgText.Text = text;
            // 最后返回窗体,并显示
            return message.ShowDialog();
        }
        // 这里是show方法的重载
        public static bool? Show(string text)
        {

            GalrazoMsgBox message = new GalrazoMsgBox()
            {
                Title = "提示"
            };
            message.MsgText.Text = text;

            return message.ShowDialog();

        }

    }

}
