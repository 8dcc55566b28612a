/*
 * Sends the text typed into the InputField on this GameObject to Scode.Instance.updateInputCode
 * when InputLogger is called, after Start has found the field, cleared it and focused it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class InputManager : MonoBehaviour
{
    private InputField inputField;

    /// <summary>
    /// クーポンチェック用InputCodeセット
    /// </summary>
    public void InputLogger()
    {
        string inputText = inputField.text;
        UnityEngine.Debug.Log(inputText);

        Scode.Instance.updateInputCode(inputText);
    }

    /// <summary>
    /// Inputボックス初期化
    /// </summary>
    void InitInputField()
    {
        inputField.text = string.Empty;

        inputField.ActivateInputField();
    }

    void Start()
    {
        // InputLogger depends on this lookup, so this object must carry an InputField.
        inputField = GetComponent<InputField>();
        InitInputField();
    }

    void Update()
    {

    }
}
