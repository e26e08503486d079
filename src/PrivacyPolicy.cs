/*
 * Copies the inspector-set agreement string into a UI Text whenever this component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrivacyPolicy : MonoBehaviour {
    public Text m_Text_privacyPolicy;

    [TextArea(5, 5)]
    public string AgrementText;

    void OnEnable () {
        this.m_Text_privacyPolicy.text = AgrementText;
    }
}
