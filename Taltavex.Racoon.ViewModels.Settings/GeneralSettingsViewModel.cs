/*
 * Settings panel view model for the General panel: Unity injects its language and validator
 * providers as properties after construction, and the constructor first passes a license check.
 */
using System.Runtime.CompilerServices;
using Microsoft.Practices.Unity;
using Taltavex.Racoon.Data;
using Taltavex.Racoon.Data.Services.Interfaces;
using Taltavex.Racoon.Data.Validators.Interfaces;
using System.ComponentModel;

namespace Taltavex.Racoon.ViewModels.Settings
{
	[LicenseProvider(typeof(ViewModelLicenseProvider))]
 public class GeneralSettingsViewModel : SettingsPanelViewModelBase, IGeneralSettingsViewModel
   {
  private ILanguageProvider languages;
  private IValidatorProvider validators;

  /// <summary>
  /// Unity sets these properties only after the constructor has run, so they are still null inside
  /// the constructor.
  /// </summary>
  [Microsoft.Practices.Unity.Dependency]
  public ILanguageProvider Languages
  {
   [MethodImpl(MethodImplOptions.NoInlining)]
   get { return languages; }
   [MethodImpl(MethodImplOptions.NoInlining)]
   set { languages = value; }
  }

  [Microsoft.Practices.Unity.Dependency]
  public IValidatorProvider Validators
  {
   [MethodImpl(MethodImplOptions.NoInlining)]
   get { return validators; }
   [MethodImpl(MethodImplOptions.NoInlining)]
   set { validators = value; }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public GeneralSettingsViewModel() : base(SettingsPanelID.General)
  {
   // Throws a LicenseException when the license provider grants no valid license, so no instance
   // is created.
   LicenseManager.Validate(typeof(GeneralSettingsViewModel));
  }
   }
}
