/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;

public class 远程技能模式 : MonoBehaviour
{
    
}
