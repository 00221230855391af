/*
 * UI helpers that mark or unmark a web control as in error through its border and caption colors.
 * Extension methods turn any data contract object into UTF-8 JSON and back with
 * DataContractJsonSerializer, and the web socket messages and their payloads go through them.
 */
using System.Web.UI.WebControls;
using System.Drawing;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Json;

namespace WallBoard.Utils
{
    public static class Utilities
    {
        public static void SetError(WebControl box, WebControl caption)
        {
            caption.ForeColor = Color.Red;
            box.Focus();
            box.BorderStyle = BorderStyle.Solid;
            box.BorderWidth = Unit.Pixel(2);
            box.BorderColor = Color.Red;
        }

        public static void ClearError(WebControl box, WebControl caption)
        {
            // if the error was present, then clear it
            if (box.BorderColor == Color.Red)
            {
                caption.ForeColor = Color.Black;
                box.BorderStyle = BorderStyle.Solid;
                box.BorderWidth = Unit.Pixel(1);
                box.BorderColor = Color.Black;
            }
        }

        public static void HighlightTxtBox(TextBox box)
        {
            box.BorderStyle = BorderStyle.Solid;
            box.BorderWidth = Unit.Pixel(2);
            box.BorderColor = Color.Red;
        }

        public static string ToJSONString(this object obj)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // Serializes by the runtime type rather than the static type, so a derived object
                // writes its own members.
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
                serializer.WriteObject(stream, obj);
                // ToArray copies only the bytes written, so the string has no trailing zeros from
                // the buffer.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T FromJSONString<T>(this string obj)
        {
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(obj)))
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                // Throws on malformed JSON; WallBoardService.OnMessage catches and logs that.
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
