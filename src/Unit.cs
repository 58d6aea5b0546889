/*
 * Home-tracking state shared by units: home house, at-home flag and return callback.
 */
using System;
using UnityEngine;

namespace TimeManagerEngine
{
    public class Unit : MonoBehaviour
    {
        public bool isAtHome = true;
        public House home;
        public Action unitReturnedHome_event;
    }
}
