/// <summary>
/// Removes this object in one of two ways. It is destroyed silently once it rises to world y 6.
/// Otherwise, when a touch lands within 70 screen pixels of it on both axes, it plays its sound and
/// is destroyed. Comprobar converts the position to screen space and tests every touch. The
/// destruyendo flag stops further checks, so Destruir is only started once during its 0.1 second
/// delay.
/// </summary>
[System.Serializable]
public class burbuja : UnityEngine.MonoBehaviour
{

    private int i;
    private UnityEngine.Touch touch;
    private UnityEngine.Vector3 posicion;
    private int j;
    private int destruyendo;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (this.gameObject.transform.position.y >= 6)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        if (UnityEngine.Input.touchCount > 0 && destruyendo == 0)
        {
            Comprobar();
        }
    }

    public virtual void Comprobar()
    {
        posicion = UnityEngine.Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
        i = 0;
        while (i < UnityEngine.Input.touchCount)
        {
            touch = UnityEngine.Input.GetTouch( i);
            j = 0;
            // The int casts truncate toward zero, so a gap of 70.9 pixels still counts as 70 and
            // hits.
            int distanciaY = (int) (posicion.y - touch.position.y);
            int distanciaX = (int) (posicion.x - touch.position.x);
            if (UnityEngine.Mathf.Abs( distanciaY) <= 70)
            {
                j++;
            }
            if (UnityEngine.Mathf.Abs( distanciaX) <= 70)
            {
                j++;
            }
            // j reaches 2 only when both axes are in range, so the hit area is a 141 by 141 pixel
            // square.
            if (j > 1 && destruyendo == 0)
            {
                destruyendo = 1;
                StartCoroutine_Auto(Destruir());
            }
            i++;
        }
    }

    public virtual System.Collections.IEnumerator Destruir()
    {
        this.audio.Play();
        yield return new UnityEngine.WaitForSeconds(0.1f);
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
