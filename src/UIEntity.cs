/*
 * Gives each UI panel a sequential id from a static counter and shows only the panel whose id the
 * UI event system broadcasts. InFocus broadcasts this panel's own id, which hides every other
 * subscribed panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEntity : MonoBehaviour
{
    private static int count = 0;
    public int UIID { get; private set; }

    public UIEntity()
    {
        UIID = count;
        count++;
    }

    // Start is called before the first frame update
    void Start()
    {
        UIEventSystem.current.OnUIChanged += OnUIIsChanged;
    }

    void OnUIIsChanged(int id)
    {
        if (id == UIID)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    public void InFocus()
    {
        UIEventSystem.current.UIChanged(UIID);
    }
    private void OnDestroy()
    {
        UIEventSystem.current.OnUIChanged -= OnUIIsChanged;
    }
}
