/*
 * A popup that attaches to a parent at ViaPosi and shows a note. It destroys itself after
 * DismissSec seconds or when clicked, and IsClear marks it as gone.
 */
using UnityEngine;
using System.Collections;

public class AutoHangCube : MonoBehaviour
{
    public bool IsClear ;
    public SpriteText Note;
    public Vector3 ViaPosi;
    public float DismissSec;

    public static AutoHangCube NewCube()
    {
        return HelperTool.NewGameObject("New Prefab/public/AutoHangCube").GetComponent<AutoHangCube>();
    }

    public void ShowCube(Transform parent, string note)
    {
        // Coroutines started by name can be stopped by name, so showing again restarts the dismiss
        // timer instead of adding a second one.
        StopCoroutine("AutoHideBar");
        this.transform.parent = parent;
        this.transform.localPosition = ViaPosi;
        if(Note != null)
            this.Note.Text = note;

        if (gameObject.activeSelf)
        {
            StartCoroutine("AutoHideBar");
        }
    }

    IEnumerator AutoHideBar()
    {
        yield return new WaitForSeconds(DismissSec);
        Clear();
    }

    public virtual void Clear()
    {
        StopCoroutine("AutoHideBar");
        Destroy(this.gameObject);
        IsClear = true;
    }

    public virtual void OnClick(UIButton btn)
    {
        Clear();
    }
}
