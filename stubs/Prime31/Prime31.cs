// Stand-in for Prime31's Etcetera plug-in for Android: the phone's movie player and camera app
// are reported to the host, and images are really scaled and loaded.
using System;
using System.IO;
using UnityEngine;

namespace Prime31
{
    public class MonoBehaviourGUI : MonoBehaviour { }

    public static class EtceteraAndroid
    {
        public enum AlertDialogTheme { HOLO_DARK, HOLO_LIGHT }
        public enum ScalingMode { None, AspectFit, AspectFill, SCALE_TO_FIT }

        public static void initTTS() { }
        public static void setAlertDialogTheme(AlertDialogTheme theme) { }
        public static void hideProgressDialog() { }

        public static void playMovie(string pathOrUrl, uint bgColor, bool showControls, ScalingMode scalingMode, bool closeOnTouch)
        {
            Engine.Report("movie played: " + pathOrUrl);
        }

        /// <summary>Stands in for the camera app: writes a placeholder video of that name and hands its path on.</summary>
        public static void promptToTakeVideo(string name)
        {
            string path = Path.Combine(Application.persistentDataPath, name);
            File.WriteAllText(path, "placeholder video");
            Engine.Report("video recorded: " + path);
            EtceteraAndroidManager.RaiseVideoRecordingSucceeded(path);
        }

        /// <summary>Rescales the PNG file in place (nearest pixel).</summary>
        public static void scaleImageAtPath(string path, float scale)
        {
            Texture2D source = textureFromFileAtPath(path);
            int w = Math.Max(1, (int)(source.width * scale)), h = Math.Max(1, (int)(source.height * scale));
            BigGustave.PngBuilder png = BigGustave.PngBuilder.Create(w, h, true);
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    Color c = source.GetPixel(x * source.width / w, source.height - 1 - y * source.height / h);
                    png.SetPixel(new BigGustave.Pixel((byte)(c.r * 255), (byte)(c.g * 255), (byte)(c.b * 255), (byte)(c.a * 255), false), x, y);
                }
            File.WriteAllBytes(path, png.Save());
        }

        public static Texture2D textureFromFileAtPath(string path)
        {
            Texture2D texture = new Texture2D(1, 1);
            texture.LoadImage(File.ReadAllBytes(path));
            texture.name = Path.GetFileNameWithoutExtension(path);
            return texture;
        }
    }

    public static class EtceteraAndroidManager
    {
        public static event Action<string> albumChooserSucceededEvent;
        public static event Action<string> photoChooserSucceededEvent;
        public static event Action<string> videoRecordingSucceededEvent;

        /// <summary>The host raises these when the player picks a picture.</summary>
        public static void RaiseAlbumChooserSucceeded(string path) { albumChooserSucceededEvent?.Invoke(path); }
        public static void RaisePhotoChooserSucceeded(string path) { photoChooserSucceededEvent?.Invoke(path); }
        internal static void RaiseVideoRecordingSucceeded(string path) { videoRecordingSucceededEvent?.Invoke(path); }
    }
}
