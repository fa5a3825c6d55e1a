/*
 * Reports whether the device is low spec, caching the answer on the first call; the answer is
 * currently always true.
 */
using UnityEngine;

public class DeviceUtility
{
    private static bool specChecked = false;
    private static bool _isLowSpec;

    /// <summary>
    /// Is low spec machine
    /// </summary>
    public static bool IsLowSpecMachine()
    {
        if (specChecked) {
            return _isLowSpec;
        }

        _isLowSpec = true;
        specChecked = true;

        return _isLowSpec;
    }
}
