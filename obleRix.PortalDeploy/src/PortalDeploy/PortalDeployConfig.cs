/*
 * Configuration section holding the deploy host, user name, stored password and part size, with
 * defaults declared on each property. GetPortalDeployConfig loads the section or falls back to a
 * new default instance. SavePortalDeployConfig copies the values into the loaded section, or adds
 * the given one, and then saves. The overrides keep the section writable and always report it as
 * changed.
 */
using System;
using System.Configuration;
using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.PortalDeploy
{
	public class PortalDeployConfig : ConfigurationSection
	{
    /// <summary>
    /// Key under which the section is read and added.
    /// </summary>
    public const string SelectionName = "PortalDeploy";

    public PortalDeployConfig()
		{
      // Lets lower configuration levels override the section (Mono's configuration has no
      // OverrideMode, so AllowOverride alone says so), and stops external edits of the file from
      // restarting the application.
      SectionInformation.AllowOverride = true;
      SectionInformation.RestartOnExternalChanges = false;
		}
    ~PortalDeployConfig()
		{
		}

    #region Configuration Settings

    [StringValidator]
    [ConfigurationProperty("host", DefaultValue = "http://localhost/runtime/", IsRequired = true)]
    public string Host
    {
      get
      {
        return (string)this["host"];
      }
      set
      {
        this["host"] = value;
      }
    }


    [StringValidator]
    [ConfigurationProperty("userName", DefaultValue = "portalAdmin", IsRequired = true)]
    public string UserName
    {
      get
      {
        return (string)this["userName"];
      }
      set
      {
        this["userName"] = value;
      }
    }
    
    [StringValidator]
    [ConfigurationProperty("password", DefaultValue = "", IsRequired = true)]
    public string Password
    {
      get
      {
        return (string)this["password"];
      }
      set
      {
        this["password"] = value;
      }
    }

    /// <summary>
    /// Both the getter and the setter pass the value through Encrypt.EncryptString; the dialog
    /// fills its password box from this getter.
    /// </summary>
    public string CleanPassword
    {
      get
      {
        return Encrypt.EncryptString(Password);
      }
      set
      {
        Password = Encrypt.EncryptString(value);
      }
    }

    [IntegerValidator]
    [ConfigurationProperty("partSize", DefaultValue = 100, IsRequired = false)]
    public int PartSize
    {
      get
      {
        return (int)this["partSize"];
      }
      set
      {
        this["partSize"] = value;
      }
    }

    /// <summary>
    /// Multiplies PartSize by 8 * 1024; the default of 100 gives 100 * 8192 = 819200 bytes per
    /// uploaded part.
    /// </summary>
    public int PartSizeBytes
    {
      get
      {
        return PartSize * 8 * 1024;
      }
    }

    /// <summary>
    /// Never returns null; when the section is absent the caller gets the declared defaults, such
    /// as the localhost runtime host and the portalAdmin user.
    /// </summary>
    public static PortalDeployConfig GetPortalDeployConfig()
    {
      PortalDeployConfig config = null;
      config = ApplicationSettings.Config.GetSection(PortalDeployConfig.SelectionName) as PortalDeployConfig;

      if (config == null)
      {
        config = new PortalDeployConfig();
      }

      return config;
    }

    /// <summary>
    /// With an existing section, each value is copied onto it so the loaded instance is the one
    /// saved; otherwise the given instance itself is added. Always returns true, and any failure
    /// from saving is thrown to the caller.
    /// </summary>
    public static bool SavePortalDeployConfig(PortalDeployConfig pConfig)
    {
      PortalDeployConfig config = null;
      config = ApplicationSettings.Config.GetSection(PortalDeployConfig.SelectionName) as PortalDeployConfig;

      if (config != null)
      {
        config.Host = pConfig.Host;
        config.UserName = pConfig.UserName;
        config.CleanPassword = pConfig.CleanPassword;
        config.PartSize = pConfig.PartSize;
        ApplicationSettings.Save();
      }
      else
      {
        ApplicationSettings.Config.Sections.Add(PortalDeployConfig.SelectionName, pConfig);
        ApplicationSettings.Save();
      }
      return true;
    }
    #endregion
    #region Default Properties in the Configuration file
    protected override void InitializeDefault()
    {
      base.InitializeDefault();
    }

    /// <summary>
    /// Always reports a change, whatever the base returns, so saving writes the section even when
    /// no value has changed.
    /// </summary>
    protected override bool IsModified()
    {
      bool modified = base.IsModified();
      return true;
    }

    /// <summary>
    /// Always reports writable, whatever the base returns, so the property setters can assign
    /// values.
    /// </summary>
    public override bool IsReadOnly()
    {
      bool ret = base.IsReadOnly();
      return false;
    }

    protected override object GetRuntimeObject()
    {
      return base.GetRuntimeObject();
    }
    public override bool Equals(object compareTo)
    {
      return base.Equals(compareTo);
    }

    protected override ConfigurationPropertyCollection Properties
    {
      get
      {
        return base.Properties;
      }
    }

    #endregion
	}
}
