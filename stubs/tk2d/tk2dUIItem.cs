// Plain stand-ins for the 2D Toolkit (tk2d): a clickable item, the camera, sprite animations and a
// text mesh, with only the members this project calls. Nothing is drawn.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public event System.Action OnClick;
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName;

    public void Click()
    {
        if (OnClick != null) OnClick();
        if (sendMessageTarget != null && !string.IsNullOrEmpty(SendMessageOnClickMethodName))
        {
            sendMessageTarget.SendMessage(SendMessageOnClickMethodName, this);
        }
    }
}

public class tk2dCamera : MonoBehaviour
{
    public static tk2dCamera Instance;
    public Vector2 TargetResolution;

    void Awake()
    {
        Instance = this;
    }
}

public class tk2dSpriteAnimation : MonoBehaviour
{
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public tk2dSpriteAnimation Library;
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
}
