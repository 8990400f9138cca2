/*
 * Base for effects that share an overridable Reset, empty by default.
 */
using UnityEngine;


namespace LanteDex
{
    public class FxBase : MonoBehaviour
    {
        public  virtual  void   Reset() { }
    }
}
