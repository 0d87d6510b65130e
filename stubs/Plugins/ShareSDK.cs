// Stand-in for the ShareSDK plugin (namespace cn.sharesdk.unity3d) with its MiniJSON encoder, as
// used by src/Demo.cs. There is no social network here: shareContent writes the shared content,
// as JSON, to ShareSDK/share_<platform>.json under Application.persistentDataPath and answers
// Success to the handler (Fail if the SDK is not open).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    /// <summary>The platforms content can be shared to.</summary>
    public enum PlatformType
    {
        SinaWeibo,
        TencentWeibo,
        DouBan,
        QZone,
        Renren,
        Kaixin,
        Facebook,
        Twitter,
        Evernote,
        GooglePlus,
        Instagram,
        LinkedIn,
        Tumblr,
        Mail,
        SMS,
        Print,
        Copy,
        WeChatSession,
        WeChatTimeline,
        QQ,
        Instapaper,
        Pocket,
        YouDaoNote,
        SohuKan,
        Pinterest,
        Flickr,
        Dropbox,
        VKontakte,
        WeChatFav,
    }

    /// <summary>How a request ended.</summary>
    public enum ResponseState
    {
        Success,
        Fail,
        Cancel,
    }

    /// <summary>The kind of content shared.</summary>
    public enum ContentType
    {
        Image,
    }

    /// <summary>The answer to shareContent.</summary>
    public delegate void ShareResultEvent(ResponseState state, PlatformType type, Hashtable shareInfo,
        Hashtable error, bool end);

    public class ShareSDK
    {
        private static bool sOpen;
        private static string sCallbackObjectName = "";
        // Made when first needed, so that a new start of the game (which puts statics back to their
        // first values) begins without settings.
        private static Dictionary<PlatformType, Hashtable> sConfigs;

        /// <summary>The name of the object that the SDK's answers go to.</summary>
        public static void setCallbackObjectName(string name)
        {
            sCallbackObjectName = name == null ? "" : name;
        }

        /// <summary>Starts the SDK with the application key.</summary>
        public static void open(string appKey)
        {
            sOpen = true;
            Debug.Log("ShareSDK.open(" + appKey + "), answers go to \"" + sCallbackObjectName + "\"");
        }

        /// <summary>Shuts the SDK down; its platform settings are forgotten.</summary>
        public static void close()
        {
            sOpen = false;
            sConfigs = null;
            Debug.Log("ShareSDK.close()");
        }

        /// <summary>Keeps the settings of one platform (null for platforms without settings).</summary>
        public static void setPlatformConfig(PlatformType type, Hashtable configInfo)
        {
            if (sConfigs == null)
            {
                sConfigs = new Dictionary<PlatformType, Hashtable>();
            }
            sConfigs[type] = configInfo == null ? new Hashtable() : new Hashtable(configInfo);
        }

        /// <summary>
        /// Shares content to a platform: writes it as JSON to ShareSDK/share_&lt;platform&gt;.json under
        /// Application.persistentDataPath, then calls resultHandler with Success and the shared
        /// content (with "platform" and "file" added). If the SDK is not open, or the file cannot be
        /// written, the handler gets Fail with error_code and error_msg.
        /// </summary>
        public static void shareContent(PlatformType type, Hashtable content, ShareResultEvent resultHandler)
        {
            Hashtable shareInfo = content == null ? new Hashtable() : new Hashtable(content);
            Hashtable error = new Hashtable();
            ResponseState state;
            if (!sOpen)
            {
                state = ResponseState.Fail;
                error["error_code"] = -1;
                error["error_msg"] = "ShareSDK is not open";
            }
            else
            {
                try
                {
                    string folder = Path.Combine(Application.persistentDataPath, "ShareSDK");
                    Directory.CreateDirectory(folder);
                    string file = Path.Combine(folder, "share_" + type + ".json");
                    File.WriteAllText(file, MiniJSON.jsonEncode(content == null ? new Hashtable() : content), Encoding.UTF8);
                    shareInfo["platform"] = type.ToString();
                    shareInfo["file"] = file;
                    state = ResponseState.Success;
                    Debug.Log("ShareSDK.shareContent(" + type + ") wrote " + file);
                }
                catch (Exception e)
                {
                    state = ResponseState.Fail;
                    error["error_code"] = -2;
                    error["error_msg"] = e.Message;
                }
            }
            if (resultHandler != null)
            {
                resultHandler(state, type, state == ResponseState.Success ? shareInfo : null, error, true);
            }
        }
    }

    /// <summary>Writes tables, lists, strings, numbers and booleans as JSON (System.Text.Json).</summary>
    public class MiniJSON
    {
        public static string jsonEncode(object json)
        {
            JsonWriterOptions options = new JsonWriterOptions();
            options.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, options))
                {
                    Write(writer, json);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static void Write(Utf8JsonWriter writer, object value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
            }
            else if (value is string)
            {
                writer.WriteStringValue((string)value);
            }
            else if (value is bool)
            {
                writer.WriteBooleanValue((bool)value);
            }
            else if (value is IDictionary)
            {
                writer.WriteStartObject();
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    writer.WritePropertyName(Convert.ToString(entry.Key, System.Globalization.CultureInfo.InvariantCulture));
                    Write(writer, entry.Value);
                }
                writer.WriteEndObject();
            }
            else if (value is IEnumerable)
            {
                writer.WriteStartArray();
                foreach (object item in (IEnumerable)value)
                {
                    Write(writer, item);
                }
                writer.WriteEndArray();
            }
            else if (value is int || value is long || value is short || value is byte || value is sbyte
                     || value is uint || value is ushort)
            {
                writer.WriteNumberValue(Convert.ToInt64(value));
            }
            else if (value is ulong)
            {
                writer.WriteNumberValue((ulong)value);
            }
            else if (value is float || value is double || value is decimal)
            {
                writer.WriteNumberValue(Convert.ToDouble(value));
            }
            else if (value is Enum)
            {
                writer.WriteStringValue(value.ToString());
            }
            else
            {
                writer.WriteStringValue(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            }
        }
    }
}
