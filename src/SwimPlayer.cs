/// <summary>
/// Plays the attached audio when touched, flipping a flag once per touch each frame so that Play
/// only fires on every second touch it processes.
/// </summary>
[System.Serializable]
public class SwimPlayer : UnityEngine.MonoBehaviour
{
    private int played;
    private UnityEngine.Touch touch;

    public virtual void Start()
    {
        played = 0;
    }

    public virtual void Update()
    {
        int i = 0;
        while (i < UnityEngine.Input.touchCount)
        {
            touch = UnityEngine.Input.GetTouch(i);
            if (played == 0)
            {
                played = 1;
                this.audio.Play();
            }
            else
            {
                played = 0;
            }
            i++;
        }
    }
}
