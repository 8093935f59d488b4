/// <summary>
/// Acts as a release-triggered button on a GUI texture. A touch over it arms hover, and when all
/// touches end while it is armed, valor is written into the SettingsManager on the object tagged
/// decididor. setting picks the field: 0 sets FishIndex, and any other value sets mano.
/// </summary>
[System.Serializable]
public class chooser : UnityEngine.MonoBehaviour
{
    public int setting;
    public int valor;
    private UnityEngine.GameObject decididor;
    private int hover;

    public virtual void Start()
    {
        decididor = UnityEngine.GameObject.FindWithTag("decididor");
        hover = 0;
    }

    public virtual void Update()
    {
        int i = 0;
        while (i < UnityEngine.Input.touchCount)
        {
            UnityEngine.Touch hovertouch = UnityEngine.Input.GetTouch(i);
            // Each touch overwrites hover, so with several touches the last one checked decides
            // whether the button stays armed.
            if (this.gameObject.guiTexture.HitTest(hovertouch.position))
            {
                if (hover == 0)
                {
                    hover = 1;
                }
            }
            else
            {
                if (hover == 1)
                {
                    hover = 0;
                }
            }
            i++;
        }
        // Dragging off the texture before lifting disarms it, which cancels the choice.
        if (UnityEngine.Input.touchCount == 0 && hover == 1)
        {
            hover = 0;
            CambiarSetting();
        }
    }

    public virtual void CambiarSetting()
    {
        if (setting == 0)
        {
            ((SettingsManager) decididor.GetComponent(typeof(SettingsManager))).FishIndex = valor;
        }
        else
        {
            ((SettingsManager) decididor.GetComponent(typeof(SettingsManager))).mano = valor;
        }
    }
}
