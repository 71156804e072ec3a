/*
 * Forwards each Error and Exception log message, with its stack trace, to LogReporter while the
 * component is enabled. It subscribes in OnEnable and unsubscribes in OnDisable so the handler
 * does not outlive the component; each report is also appended to _buffer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using IgnoreOPS;

public class ErrorLogger : MonoBehaviour
{
    private readonly List<string> _buffer = new List<string>();

    void OnEnable()
    {
        Application.logMessageReceived += HandleLog;
    }

    void OnDisable()
    {
        Application.logMessageReceived -= HandleLog;
    }

    

    void HandleLog(string condition, string stackTrace, LogType type)
    {
      
        if (type == LogType.Error || type == LogType.Exception)
        {
            _buffer.Add(condition);
            _buffer.Add(stackTrace);
          
            
            SendLog(condition, stackTrace );
        }
    }






    private void SendLog( string condition, string stackTrace)
    {
     
        LogReporter.Send("error", condition, stackTrace, TCJPLYRM1xJTSDK.AppInfo.attribution);
    }

}
