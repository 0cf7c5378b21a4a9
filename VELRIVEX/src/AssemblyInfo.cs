using System;

public class AssemblyInfo
{
  Type myType;

  public AssemblyInfo()
  {
    myType = typeof(VELRIVEX.frmPrincipal);
  }
  public string AsmName { get { return myType.Assembly.GetName().Name.ToString(); } }
  public string AsmFQName { get { return myType.Assembly.GetName().FullName.ToString();  } }
  public string CodeBase { get { return myType.Assembly.CodeBase.ToString(); } }

  public string Copyright
  {
    get
    {
      // Look for the AssemblyCopyrightAttribute
      Type target = typeof(System.Reflection.AssemblyCopyrightAttribute);
      object[] customAttributes = myType.Assembly.GetCustomAttributes(target, false);          
      System.Reflection.AssemblyCopyrightAttribute cprAttribute = (System.Reflection.AssemblyCopyrightAttribute)customAttributes[0];
      return string.Format(cprAttribute.Copyright, DateTime.Now.Year.ToString());
    }
  }

  public string Company
  {
    get
    {
      // Look for the AssemblyCompanyAttribute
      Type target = typeof(System.Reflection.AssemblyCompanyAttribute);
      object[] customAttributes = myType.Assembly.GetCustomAttributes(target, false);          
      System.Reflection.AssemblyCompanyAttribute cprAttribute = (System.Reflection.AssemblyCompanyAttribute)customAttributes[0];
      return cprAttribute.Company;
    }
  }

  /// <summary>
  /// Returns the Description property.
  /// </summary>
  public string Description
  {
    get
    {
      // Look for the AssemblyDescriptionAttribute
      Type target = typeof(System.Reflection.AssemblyDescriptionAttribute);
      object[] customAttributes = myType.Assembly.GetCustomAttributes(target, false);          
      System.Reflection.AssemblyDescriptionAttribute descAttribute = (System.Reflection.AssemblyDescriptionAttribute)customAttributes[0];
      return descAttribute.Description;
    }
  }

  /// <summary>
  /// Returns the Product property.
  /// </summary>
  public string Product
  {
    get
    {
      // Look for the AssemblyProductAttribute
      Type target = typeof(System.Reflection.AssemblyProductAttribute);
      object[] customAttributes = myType.Assembly.GetCustomAttributes(target, false);          
      System.Reflection.AssemblyProductAttribute prodAttribute = (System.Reflection.AssemblyProductAttribute)customAttributes[0];
      return prodAttribute.Product;
    }
  }

  /// <summary>
  /// Returns the Title property and internally uses the Namespace Reflection to get the
  /// assembly attribute of the type AssemblyTitleAttribute
  /// </summary>
  /// <example>
  /// using System.Reflection;
  /// AssemblyInfo ai = new AssemblyInfo();
  /// </example>
  public string Title
  {
    get
    {
      // Look for the AssemblyTitleAttribute
      Type target = typeof(System.Reflection.AssemblyTitleAttribute);
      object[] customAttributes = myType.Assembly.GetCustomAttributes(target, false);          
      System.Reflection.AssemblyTitleAttribute tlAttribute = (System.Reflection.AssemblyTitleAttribute)customAttributes[0];
      return tlAttribute.Title;
    }
  }

  /// <summary>
  /// Returns the Version property of the Assembly
  /// </summary>
  public string Version
  {
    get
    {      
      string version = myType.Assembly.GetName().Version.ToString();
      string result = "";
      int count = 0;
      // Pull only the three first attributes (Major.Minor.Build)
      foreach (char car in version) {
        if (car == '.') count++;
        if (count <= 2) result += car;
      }
      return result;
    }
  }
    /// <summary>
    /// Returns the Version property complete of the Assembly
    /// </summary>
    public string VersionComplete
    {
        get
        {
            return myType.Assembly.GetName().Version.ToString();
        }
    }
}
