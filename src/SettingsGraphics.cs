/*
 * Switches each post effect on or off to match its stored setting. Each method only reads the flag
 * through SettingsOptions.IsSettingActive, so the setting must be changed first and the method
 * called afterwards.
 */
using UnityEngine;

public class SettingsGraphics : MonoBehaviour {

    public Bloom vfx_Bloom;
    public AntialiasingAsPostEffect vfx_AA;
    public ColorCorrectionCurves vfx_ColorCorrection;
    public ContrastEnhance vfx_ContrastEnhance;

    public void ToggleVFX_Bloom()
    {
        vfx_Bloom.enabled = SettingsOptions.IsSettingActive("VFX_Bloom");
    }

    public void ToggleVFX_AA()
    {
        vfx_AA.enabled = SettingsOptions.IsSettingActive("VFX_AA");
    }

    public void ToggleVFX_ColorCorrection()
    {
        vfx_ColorCorrection.enabled = SettingsOptions.IsSettingActive("VFX_ColorCorrection");
    }

    public void ToggleVFX_ContrastEnhance()
    {
        vfx_ContrastEnhance.enabled = SettingsOptions.IsSettingActive("VFX_ContrastEnhance");
    }
}
