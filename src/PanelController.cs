/*
 * Plays entry and exit animations for a UI panel through iTween, chosen by the boolean flags.
 * Start captures the RectTransform's resting scale, position and rotation, turns the slide
 * divisors into screen distances, and puts the panel in its entry pose. On the first Update after
 * each enable, tweens run back to the resting pose. Deactivate runs the exit tweens and then hides
 * or destroys the object. OnDisable and OnEnable reset the flag and the pose so that each
 * re-enable replays the entry.
 */
using UnityEngine;
using System.Collections;

public class PanelController : MonoBehaviour
{
    public bool PopUp = true;
    public bool SlideIn;
    public bool RotationInTop;
    public bool RotationInBottom;
    public bool PopOut;
    public bool SlideOut;
    public bool RotationOutTop;
    public bool RotationOutBottom;

    public GameObject AnimationObject;
    /// <summary>
    /// Stored as screen divisors and replaced in Start by distances: 4.5 on a 1080-pixel-wide
    /// screen becomes 240.
    /// </summary>
    public float SlideInX = 4.5f;
    public float SlideInY = 8f;
    public float SlideOutX = 4.5f;
    public float SlideOutY = 8f;
    public float FadeInDelay = 0.3f;
    public float FadeOutDelay = 0.3f;

    public bool IsDeactivate = true;

    public System.Action OnCompleteDeactivate = () => { };
    public System.Action OnUpdatePopUp = () => { };

    /// <summary>
    /// False means the entry tweens still have to start; OnDisable clears it so each enable replays
    /// them.
    /// </summary>
    bool isFinish = false;
    RectTransform rect;
    Vector3 scale;
    Vector3 positon;
    Quaternion rotation;

    void OnDisable()
    {
        isFinish = false;
        iTween.Stop(AnimationObject);
    }

    void OnEnable()
    {
        // On the first enable rect is still null because OnEnable runs before Start, so Start
        // applies the entry pose instead. Later enables first undo whatever an exit tween left
        // behind, then lay the entry pose over it.
        if (PopOut == true && rect != null)
        {
            rect.localScale = scale;
        }
        if (SlideOut == true && rect != null)
        {
            rect.position = positon;
        }
        if ((RotationOutTop == true && rect != null) || (RotationOutBottom == true && rect != null))
        {
            rect.rotation = rotation;
        }
        if (PopUp == true && rect != null)
        {
            rect.localScale = new Vector3(0f, 0f, scale.z);
        }
        if (SlideIn == true && rect != null)
        {
            rect.position = new Vector3(positon.x + SlideInX, positon.y + SlideInY, positon.z);
        }
        if (RotationInTop == true && rect != null)
        {
            rect.rotation = Quaternion.Euler(90, rotation.y, rotation.z);
        }
        if (RotationInBottom == true && rect != null)
        {
            rect.rotation = Quaternion.Euler(270, rotation.y, rotation.z);
        }
    }

    void Start()
    {
        if (AnimationObject == null)
        {
            AnimationObject = this.gameObject;
        }
        // A divisor of 0 stays 0, meaning no slide on that axis, and avoids dividing by zero.
        if (!SlideInX.Equals(0))
        {
            SlideInX = Screen.width / SlideInX;
        }
        if (!SlideInY.Equals(0))
        {
            SlideInY = Screen.height / SlideInY;
        }
        if (!SlideOutX.Equals(0))
        {
            SlideOutX = Screen.width / SlideOutX;
        }
        if (!SlideOutY.Equals(0))
        {
            SlideOutY = Screen.height / SlideOutY;
        }
        // The resting pose is captured before any entry pose is applied; OnEnable and the scale
        // and slide tweens return to these values.
        rect = AnimationObject.GetComponent<RectTransform>();
        scale = rect.localScale;
        positon = rect.position;
        rotation = rect.rotation;
        if (PopUp == true)
        {
            rect.localScale = new Vector3(0f, 0f, scale.z);
        }
        if (SlideIn == true)
        {
            rect.position = new Vector3(positon.x + SlideInX, positon.y + SlideInY, positon.z);
        }
        if (RotationInTop == true)
        {
            rect.rotation = Quaternion.Euler(90, rotation.y, rotation.z);
        }
        if (RotationInBottom == true)
        {
            rect.rotation = Quaternion.Euler(270, rotation.y, rotation.z);
        }
    }

    void Update()
    {
        if (isFinish == false)
        {
            isFinish = true;
            if (PopUp == true)
            {
                // iTween calls OnUpdate on this object by name at each tween step, which forwards
                // to OnUpdatePopUp.
                iTween.ScaleTo(AnimationObject, iTween.Hash("x", scale.x, "y", scale.y, "time", FadeInDelay, "onupdate", "OnUpdate", "onupdatetarget", this.gameObject));
            }
            if (SlideIn == true)
            {
                // Moving by the negated offset lands back on the captured position.
                iTween.MoveBy(AnimationObject, iTween.Hash("x", -SlideInX, "y", -SlideInY, "time", FadeInDelay));
            }
            if (RotationInTop == true || RotationInBottom == true)
            {
                // Both rotation entries end at x = 0 rather than at the captured rotation.
                iTween.RotateTo(AnimationObject, iTween.Hash("x", 0, "time", FadeInDelay));
            }
        }
    }

    public void Deactivate()
    {
        // With no exit animation chosen, the panel is hidden or destroyed at once; otherwise the
        // tweens run and DeactivateDelay finishes after FadeOutDelay.
        if (PopOut == true || SlideOut == true || RotationOutTop == true || RotationOutBottom == true)
        {
            if (PopOut == true)
            {
                iTween.ScaleTo(AnimationObject, iTween.Hash("x", 0, "y", 0, "time", FadeOutDelay));
            }
            if (SlideOut == true)
            {
                iTween.MoveBy(AnimationObject, iTween.Hash("x", SlideOutX, "y", SlideOutY, "time", FadeOutDelay));
            }
            if (RotationOutTop == true)
            {
                iTween.RotateTo(AnimationObject, iTween.Hash("x", 90f, "time", FadeOutDelay));
            }
            if (RotationOutBottom == true)
            {
                iTween.RotateTo(AnimationObject, iTween.Hash("x", 270f, "time", FadeOutDelay));
            }
            StartCoroutine(DeactivateDelay());
        }
        else
        {
            if (IsDeactivate == true)
            {
                this.gameObject.SetActive(false);
                OnCompleteDeactivate();
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
    }

    IEnumerator DeactivateDelay()
    {
        // WaitForSeconds counts scaled time, so while Time.timeScale is 0 the hide or destroy is
        // held back.
        yield return new WaitForSeconds(FadeOutDelay);
        if (IsDeactivate == true)
        {
            gameObject.SetActive(false);
            OnCompleteDeactivate();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void OnUpdate()
    {
        OnUpdatePopUp();
    }
}
