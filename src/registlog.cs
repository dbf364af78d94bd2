/*
 * Copies Unity log messages into WriteDebugLog, registering the handler a tenth of a second after
 * the component is enabled.
 */
using UnityEngine;  
using System.Collections;  
  
public class registlog : MonoBehaviour  
{  
    string s = string.Empty; 

    void Awake()  
    {  
  
    }  
  
    void Start()  
    {  
  
    }  
  
    void OnEnable()  
    {  
        StartCoroutine(waitRegister());
  
    }  
    IEnumerator waitRegister()  
    {  
        yield return new WaitForSeconds(0.1f);  
  
        Application.RegisterLogCallback(new Application.LogCallback(this.HandleLog));  
  
    }  
  
    void Update()  
    {  
  
    }  
  
    private void HandleLog(string logString, string stackTrace, LogType type)  
    {
        // Only plain Log entries omit the stack trace; warnings, errors, asserts and exceptions
        // carry it after a line break.
        if (type != LogType.Log)
        {
            WriteDebugLog.Log("[" + type.ToString() + "]:" + logString + "\r\n" + stackTrace);
        }
        else
            WriteDebugLog.Log("[" + type.ToString() + "]:" + logString);
    }  
}
