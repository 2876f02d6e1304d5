/*
 * Static wrappers over native functions linked into the iOS player through DllImport "__Internal".
 * The wrappers call them only on the iPhone player and do nothing on other platforms.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class IOSPluginAgent : MonoBehaviour
{
    [DllImport("__Internal")]
    private static extern void makeNotification(string msg, int sec);

    [DllImport("__Internal")]
    private static extern void _reportByEmail(string address, string subject);

    [DllImport("__Internal")]
    private static extern void _openCommunityApp();

    /// <summary>
    /// These three are public and have no platform check of their own.
    /// </summary>
    [DllImport("__Internal")]
    public static extern bool CanOpenCommunityAppInDog(string str);

    [DllImport("__Internal")]
    public static extern void OpenCommunityAppInDog(string str);

    [DllImport("__Internal")]
    public static extern void OpenAppStore();

    public static void MakeNotification(string msg, int sec)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            makeNotification(msg, sec);
        }
    }


    public static void Report(string address, string subject)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _reportByEmail(address, subject);
        }
    }

    public static void OpenCommunityApp()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // When the community app cannot be opened, a two-button note is queued whose confirm
            // action opens the App Store.
            if (CanOpenCommunity())
            {
                _openCommunityApp();
            }
            else
            {
                UINoteWindow note = new UINoteWindow();
                note.note1 = DogsGameDefines.FreeDiamondNote;
                note.UINoteWindowComFirmDele = () =>
                {
                    OpenAppStore();
                };
                note.uinote_style = UINoteWindow.UINoteStyle.Two_Button;
                UINoteWindow.instance.AddOneShowToNoteList(note);
            }
        }
    }

    static UINoteWindow.UINoteDelegate jf;
    private static bool CanOpenCommunity()
    {
        return IOSPluginAgent.CanOpenCommunityAppInDog(string.Empty);
    }
}
