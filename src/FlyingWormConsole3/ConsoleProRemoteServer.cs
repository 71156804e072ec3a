/*
 * Unity component whose Awake only logs a disabled notice; port and useNATPunch are not read here.
 */
using UnityEngine;

namespace FlyingWormConsole3
{
    public class ConsoleProRemoteServer : MonoBehaviour
    {
        public int port = 51000;
        public bool useNATPunch;

        public void Awake()
        {
            Debug.Log("Console Pro Remote Server is disabled in release mode, please use a Development build or define DEBUG to use it");
        }
    }
}
