/*
 * Declares a parameterless, void-returning delegate type for simple callbacks.
 */
using UnityEngine;

namespace CustomCode
{
    public delegate void EmptyEventHandler();
}
