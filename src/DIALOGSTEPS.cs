/*
 * Steps of a dialog sequence, passed to dialog-dismiss handlers like GameManager's.
 */
using UnityEngine;

public enum DIALOGSTEPS
{
    STEP1,
    STEP2,
    STEP3,
    STEP4,
    STEP5,
    STEP6,
    STEP7,
    STEP8,
    STEP9,
    STEP10
}
