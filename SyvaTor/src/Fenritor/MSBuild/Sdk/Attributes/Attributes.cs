/*
 * Four attribute classes meant to be applied to the assembly itself, each holding fixed metadata
 * values. Each constructor copies its arguments unchanged into read-only storage, and getter-only
 * properties expose them, so the values cannot change after the attribute object is built. None of
 * the constructors validate input: null strings and any integer pass straight through to readers.
 * WixLicenseAttribute and LicenseDetailsAttribute have the same three values and the same argument
 * order.
 */
using System;

namespace Fenritor.MSBuild.Sdk.Attributes;

/// <summary>
/// Assembly is the only allowed target, and AllowMultiple keeps its default of false, so an
/// assembly can carry at most one of each attribute.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly)]
internal sealed class VersionAttribute : Attribute
{
    private readonly string _version;

    public VersionAttribute(string version)
    {
        _version = version;
    }

    public string Version => _version;
}

[AttributeUsage(AttributeTargets.Assembly)]
internal sealed class ServiceSettingsAttribute : Attribute
{
    private readonly string mutexName;

    private readonly string clientName;

    private readonly int defaultPrintEnginesCount;

    /// <summary>
    /// Unlike the other values, this uses a get-only auto-property, but it is just as read-only
    /// because the constructor is its only writer.
    /// </summary>
    public string ServiceName { get; }

    public string MutexName => mutexName;

    public string ClientName => clientName;

    public int DefaultPrintEnginesCount => defaultPrintEnginesCount;

    /// <summary>
    /// Arguments map one-to-one onto the properties in order; a zero or negative engine count is
    /// stored as given.
    /// </summary>
    public ServiceSettingsAttribute(string serviceName, string mutexName, string clientName, int defaultPrintEngnesCount)
    {
        ServiceName = serviceName;
        this.mutexName = mutexName;
        this.clientName = clientName;
        defaultPrintEnginesCount = defaultPrintEngnesCount;
    }
}

[AttributeUsage(AttributeTargets.Assembly)]
internal sealed class WixLicenseAttribute : Attribute
{
    private readonly int licenseVersion;

    private readonly string wixInstallerVersion;

    private readonly string applicationVersion;

    public int LicenseVersion => licenseVersion;

    public string WixInstallerVersion => wixInstallerVersion;

    public string ApplicationVersion => applicationVersion;

    /// <summary>
    /// The wixVersion argument becomes WixInstallerVersion.
    /// </summary>
    public WixLicenseAttribute(int licenseVersion, string wixVersion, string applicationVersion)
    {
        this.licenseVersion = licenseVersion;
        wixInstallerVersion = wixVersion;
        this.applicationVersion = applicationVersion;
    }
}

[AttributeUsage(AttributeTargets.Assembly)]
internal sealed class LicenseDetailsAttribute : Attribute
{
    private readonly int licenseVersion;

    private readonly string wixInstallerVersion;

    private readonly string applicationVersion;

    public int LicenseVersion => licenseVersion;

    public string WixInstallerVersion => wixInstallerVersion;

    public string ApplicationVersion => applicationVersion;

    /// <summary>
    /// Same field mapping as WixLicenseAttribute: the wixVersion argument becomes
    /// WixInstallerVersion.
    /// </summary>
    public LicenseDetailsAttribute(int licenseVersion, string wixVersion, string applicationVersion)
    {
        this.licenseVersion = licenseVersion;
        wixInstallerVersion = wixVersion;
        this.applicationVersion = applicationVersion;
    }
}
