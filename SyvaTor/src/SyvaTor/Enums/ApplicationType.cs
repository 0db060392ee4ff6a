/*
 * Application edition codes; CreateLppa defaults to ENTERPRISE_CS_PRO_LV, and the type is marked
 * Flags.
 */
using System;

namespace SyvaTor.Enums
{
    [Flags]
    public enum ApplicationType
    {
        NONE = 0,
        DEMO = -32768,
        ENTERPRISE_CS_PRO_LV = 1,
        RUNTIME_CS_BASIC_LV = 2,
        PRO_CS = 3,
        GOLD_LV = 6,
        RUNTIME_LV = 7,
        LITE_CS = 10,
        SPRINT_CS = 11,
        EVALUATION = 99,
    }
}
