/*
 * Declares a parameterless, void-returning delegate type for simple callbacks.
 */
using UnityEngine;

namespace FenriVo
{
    public delegate void EmptyEventHandler();
}
