using UnityEngine;

/// <summary>
/// Gates a menu panel's input on its Animator state. Awake caches the Animator and CanvasGroup and
/// stretches the panel to its anchors. IsOpen reads and writes the "IsOpen" Animator bool, and
/// Update makes the panel clickable only while layer 0 is in one of four open states.
/// </summary>
public class Menu : MonoBehaviour {

    private Animator _animator;
    private CanvasGroup _CanvasGroup;

    public void Awake()
    {
        _animator = GetComponent<Animator>();
        _CanvasGroup = GetComponent<CanvasGroup>();

        RectTransform rect = GetComponent<RectTransform>();
        // Zero offsets put the rect's edges exactly on its anchors.
        rect.offsetMin = rect.offsetMax = new Vector2(0f, 0f);
    }

    public bool IsOpen
    {
        get { return _animator.GetBool("IsOpen"); }
        set { _animator.SetBool("IsOpen", value); }
    }

    public void Update()
    {
        if (_animator.GetCurrentAnimatorStateInfo(0).IsName("MainMenuOpen") || _animator.GetCurrentAnimatorStateInfo(0).IsName("BolumlerMenuOpen") || _animator.GetCurrentAnimatorStateInfo(0).IsName("StoryAboutUsOpen") || _animator.GetCurrentAnimatorStateInfo(0).IsName("ExitMenuOpen"))
        {
            // In any other state, such as a transition, the group neither takes clicks nor blocks
            // raycasts.
            _CanvasGroup.blocksRaycasts = _CanvasGroup.interactable = true;
        }
        else
        {
            _CanvasGroup.blocksRaycasts = _CanvasGroup.interactable = false;
        }
    }
}
