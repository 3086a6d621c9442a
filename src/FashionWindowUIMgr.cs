/*
 * Empty window type; all its behaviour comes from WindowRoot.
 */
using UnityEngine;
using UnityEngine.UI;
using FENVILIA.Manager;
using mars;

public class FashionWindowUIMgr : WindowRoot
{
}
