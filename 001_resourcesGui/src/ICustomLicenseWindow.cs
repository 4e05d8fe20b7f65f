/*
 * A license window whose single member opens it and returns a nullable bool.
 */
using System;

namespace resourcesGui
{
    public interface ICustomLicenseWindow
    {
        Nullable<bool> TriggerShowDialog();
    }
}
