using UnityEngine;
using UnityEngine.UI;

public class ResizeText : MonoBehaviour
{
   
      void Awake ()
    {
        float width = 1f;
        float height = 1f;
        
        if (Screen.width > Screen.height) {
            width = Screen.width;
            height = Screen.height;
        }
        else {
            width = Screen.height;
            height = Screen.width;
        }
        float aspect = height / width;
        #if UNITY_ANDROID
        if (aspect > 0.5371094f && aspect < 0.5957031f && Screen.dpi < 170)
        {
            foreach (Text T in GetComponentsInChildren<Text>(true))
            {
                T.fontSize = Mathf.RoundToInt(T.fontSize * .6f);
            }
        }
        #endif
    }
        
}
