// Code-annotation attribute the code names (a JetBrains-style annotations copy, absent from the repo).
using System;

namespace TeltaTro.Controls.Annotations
{
  /// <summary>Marks a method that raises PropertyChanged for the property named by its parameter.</summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
  {
    public NotifyPropertyChangedInvocatorAttribute()
    {
    }

    public NotifyPropertyChangedInvocatorAttribute(string parameterName)
    {
      ParameterName = parameterName;
    }

    public string ParameterName { get; private set; }
  }
}
