/*
 * Declares local COM interface views of a presentation application's automation objects: document
 * windows, selections, custom layouts, animation effects, fills and fonts. Each interface is
 * marked ComImport with a GUID and TypeIdentifier, so type equivalence treats it as the same type
 * as any other declaration with that identity, and calls go to the underlying COM object through a
 * runtime callable wrapper. DispIds name each member to the object's IDispatch side, and MarshalAs
 * attributes fix how values cross the boundary: strings as BSTR, objects as interface pointers,
 * and indexes as VARIANT. Objects returned by one interface, such as a Selection from
 * DocumentWindow or a Timing from Effect, are wrappers themselves, and callers navigate onward
 * from them. None of these types has fields, so every read is a fresh call into COM.
 */
namespace Microsoft.Office.Interop.PowerPoint {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    #region Interface DocumentWindow
    /// <summary>
    /// DefaultMember names Caption, and Caption has DispId 0, the COM default value member. A
    /// late-bound caller that uses the window itself as a value therefore gets its caption.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1009:ClosingParenthesisMustBeSpacedCorrectly", Justification = "Unable to fix warnings")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1633:FileMustHaveHeader", Justification = "Unable to fix warnings")]
    [ComImport()]
    [DefaultMember("Caption")]
    [Guid("91493457-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifierAttribute]
    public interface DocumentWindow {
        
        /// <summary>
        /// The selection has only a getter. Each read is a new call to the COM object, and nothing
        /// on the managed side keeps the result between calls.
        /// </summary>
        [DispId(2003)]
        Selection Selection {
            // InternalCall marks the accessor as implemented by the runtime rather than by managed
            // code. This is how a call on a ComImport interface is routed to the COM object.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2003)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The getter returns the window's view as an interface pointer wrapped as a View, with no
        /// setter exposed.
        /// </summary>
        [DispId(2004)]
        View View {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2004)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The BSTR the COM object returns is converted by the marshaler to a managed string and
        /// then freed. The DispId 0 here is what makes the DefaultMember attribute above refer to a
        /// real member.
        /// </summary>
        [DispId(0)]
        string Caption {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The pane is read-only and comes back as a wrapped interface pointer, like Selection and
        /// View.
        /// </summary>
        [DispId(2021)]
        Pane ActivePane {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2021)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    #endregion
    
    #region Delegate EApplication_WindowSelectionChangeEventHandler
    /// <summary>
    /// The two-argument TypeIdentifier gives a scope GUID and a full type name. That pair is the
    /// identity type equivalence uses to match this delegate with others declared the same way. The
    /// Sel argument arrives as an interface pointer wrapped as a Selection and is passed in only.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1306:FieldNamesMustBeginWithLowerCaseLetter", Justification = "Unable to fix warnings")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1121:UseBuiltInTypeAlias", Justification = "Unable to fix warnings")]
    [TypeIdentifierAttribute("91493440-5a91-11cf-8700-00aa0060263b", "Microsoft.Office.Interop.PowerPoint.EApplication_WindowSelectionChangeEventHandler")]
    public delegate void EApplication_WindowSelectionChangeEventHandler([In] [MarshalAs(UnmanagedType.Interface)] Selection Sel);
    #endregion

    #region Interface CommandEffect
    /// <summary>
    /// Each of the three properties has both a getter and an [In] setter. A value assigned here
    /// goes to the COM object, and nothing is copied back to the caller.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1009:ClosingParenthesisMustBeSpacedCorrectly", Justification = "Unable to fix warnings")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1633:FileMustHaveHeader", Justification = "Unable to fix warnings")]
    [ComImport()]
    [Guid("914934EF-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifierAttribute()]
    public interface CommandEffect {
        
        /// <summary>
        /// The enum crosses as its underlying integer. No managed code checks its range, so the COM
        /// object alone decides whether to accept a value.
        /// </summary>
        [DispId(2003)]
        MsoAnimCommandType Type {
            [DispId(2003)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(2003)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
}
        
        /// <summary>
        /// Both accessors marshal the string as a BSTR. A null managed string is sent as a null
        /// BSTR.
        /// </summary>
        [DispId(2004)]
        string Command {
            [DispId(2004)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2004)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
}
        
        /// <summary>
        /// The lowercase name is kept as declared. Dispatch uses DispId 2005, and the getter and
        /// setter both repeat that number.
        /// </summary>
        [DispId(2005)]
        string bookmark {
            [DispId(2005)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2005)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
}
    }
    #endregion
    
    #region Interface CustomLayout
    /// <summary>
    /// Layout interface: its shapes and design, its index, and a way to copy it, all read-only
    /// except for the copy operation.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1009:ClosingParenthesisMustBeSpacedCorrectly", Justification = "Unable to fix warnings")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1633:FileMustHaveHeader", Justification = "Unable to fix warnings")]
    [ComImport()]
    [Guid("914934F3-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifierAttribute()]
    public interface CustomLayout {

        /// <summary>
        /// Returns the layout's shape collection as a wrapped interface pointer, so callers change
        /// shapes through that object rather than through this property.
        /// </summary>
        [DispId(2003)]
        Shapes Shapes {
            [DispId(2003)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The design is read-only here, and no setter exists to move the layout to a different
        /// design.
        /// </summary>
        [DispId(2011)]
        Design Design {
            [DispId(2011)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The index has no setter, so this interface cannot reorder a layout. The value reflects
        /// the layout's position at the moment of the call.
        /// </summary>
        [DispId(2016)]
        int Index {
            [DispId(2016)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The result is a wrapper for the new layout the COM object creates, not for the one the
        /// call is made on. It comes back as an interface pointer.
        /// </summary>
        [DispId(2020)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        CustomLayout Duplicate();
    }
    #endregion
    
    #region Interface CustomLayouts
    /// <summary>
    /// Inherits Collection and adds only a typed indexer that returns CustomLayout.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1009:ClosingParenthesisMustBeSpacedCorrectly", Justification = "Unable to fix warnings")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1633:FileMustHaveHeader", Justification = "Unable to fix warnings")]
    [ComImport()]
    [Guid("914934F2-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifierAttribute()]
    public interface CustomLayouts : Collection {
        
        /// <summary>
        /// DispId 0 makes the indexer the collection's default member. The index is marshaled as a
        /// VARIANT because the parameter is typed object with UnmanagedType.Struct. The boxed
        /// value's type becomes the variant's type, and the COM object decides how to resolve it.
        /// </summary>
        [DispId(0)]
        CustomLayout this[[In()] [MarshalAs(UnmanagedType.Struct)] object Index] {
            // The getter's return is marshaled as an interface pointer and wrapped as
            // CustomLayout. No setter exists, so items cannot be replaced by index.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    #endregion
    
    #region Interface Effect
    /// <summary>
    /// Animation effect interface: its target shape, its place in a sequence, its timing and
    /// parameters, and its behaviors, with Delete removing it.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1009:ClosingParenthesisMustBeSpacedCorrectly", Justification = "Unable to fix warnings")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1633:FileMustHaveHeader", Justification = "Unable to fix warnings")]
    [ComImport()]
    [Guid("914934DF-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifierAttribute()]
    public interface Effect {
        
        /// <summary>
        /// Both accessors pass the Shape as an interface pointer, so assigning a different shape
        /// hands that object to the COM effect.
        /// </summary>
        [DispId(2003)]
        Shape Shape {
            [DispId(2003)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(2003)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The target position is sent as a plain int. Its numbering and valid range are set by the
        /// COM object and are not checked here.
        /// </summary>
        [DispId(2004)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void MoveTo([In()] int toPos);

        /// <summary>
        /// The reference effect travels as an interface pointer. MoveBefore and MoveAfter share one
        /// signature and differ only in name and DispId, so a mix-up between them still compiles.
        /// </summary>
        [DispId(2005)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void MoveBefore([In()] [MarshalAs(UnmanagedType.Interface)] Effect Effect);

        /// <summary>
        /// Takes the same kind of reference effect as MoveBefore, but dispatches on DispId 2006
        /// instead of 2005.
        /// </summary>
        [DispId(2006)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void MoveAfter([In()] [MarshalAs(UnmanagedType.Interface)] Effect Effect);

        /// <summary>
        /// Takes no arguments and returns nothing, so no result here shows whether the deletion
        /// succeeded.
        /// </summary>
        [DispId(2007)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Delete();
        
        /// <summary>
        /// The Timing is read-only, so timing changes go through the returned object rather than by
        /// assigning a new one.
        /// </summary>
        [DispId(2009)]
        Timing Timing {
            [DispId(2009)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
}
        
        /// <summary>
        /// The effect type can be read and written. The setter sends the enum's integer value [In]
        /// only.
        /// </summary>
        [DispId(2010)]
        MsoAnimEffect EffectType {
            [DispId(2010)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(2010)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
}
        
        /// <summary>
        /// Returns the parameters object, whose only declared member is Direction.
        /// </summary>
        [DispId(2011)]
        EffectParameters EffectParameters {
            [DispId(2011)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
}
        
        /// <summary>
        /// A read-only name returned as a BSTR and converted to a managed string.
        /// </summary>
        [DispId(2015)]
        string DisplayName {
            [DispId(2015)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A tri-state enum value sent in both directions as its integer. No managed code narrows
        /// it to two states.
        /// </summary>
        [DispId(2016)]
        Microsoft.Office.Core.MsoTriState Exit {
            [DispId(2016)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(2016)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
}
        
        /// <summary>
        /// The behaviors collection is read-only and returned as a wrapped interface pointer.
        /// </summary>
        [DispId(2017)]
        AnimationBehaviors Behaviors {
            [DispId(2017)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only, like Behaviors. Each read is a new call to the COM object.
        /// </summary>
        [DispId(2018)]
        EffectInformation EffectInformation {
            [DispId(2018)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    #endregion
    
    #region Interface EffectParameters
    /// <summary>
    /// Parameter interface that declares a single read-write Direction property.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1009:ClosingParenthesisMustBeSpacedCorrectly", Justification = "Unable to fix warnings")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1633:FileMustHaveHeader", Justification = "Unable to fix warnings")]
    [ComImport()]
    [Guid("914934E1-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifierAttribute()]
    public interface EffectParameters {

        /// <summary>
        /// The direction enum crosses as its integer. The setter is [In] only, and no managed range
        /// check is made.
        /// </summary>
        [DispId(2003)]
        MsoAnimDirection Direction {
            [DispId(2003)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(2003)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
}
    }
    #endregion

    #region Interface FilterEffect
    /// <summary>
    /// Filter interface with three read-write values: type, subtype and a tri-state reveal flag.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1009:ClosingParenthesisMustBeSpacedCorrectly", Justification = "Unable to fix warnings")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1633:FileMustHaveHeader", Justification = "Unable to fix warnings")]
    [ComImport()]
    [Guid("914934F0-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifierAttribute()]
    public interface FilterEffect
    {
        /// <summary>
        /// The type and the subtype are separate properties, so each assignment is its own COM
        /// call, and they are set one after the other.
        /// </summary>
        [DispId(2003)]
        MsoAnimFilterEffectType Type
        {
            [DispId(2003)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(2003)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// A subtype value is sent as-is. Whether it fits the current Type is decided by the COM
        /// object.
        /// </summary>
        [DispId(2004)]
        MsoAnimFilterEffectSubtype Subtype
        {
            [DispId(2004)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(2004)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Reveal uses the same tri-state enum as Effect.Exit and is passed as its integer value.
        /// </summary>
        [DispId(2005)]
        Microsoft.Office.Core.MsoTriState Reveal
        {
            [DispId(2005)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(2005)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
    #endregion

    #region Interface FillFormat
    /// <summary>
    /// Fill interface. Several properties, such as GradientStyle, GradientVariant, Pattern,
    /// PresetGradientType and PresetTexture, have only getters, and the methods Patterned,
    /// PresetGradient and PresetTextured take those same types as arguments. Changes to those
    /// values therefore go through the methods.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1009:ClosingParenthesisMustBeSpacedCorrectly", Justification = "Unable to fix warnings")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1633:FileMustHaveHeader", Justification = "Unable to fix warnings")]
    [ComImport()]
    [Guid("9149347E-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifierAttribute()]
    public interface FillFormat {

        /// <summary>
        /// The parent is returned as a bare IDispatch pointer wrapped as object, so its type is
        /// unknown at compile time. Callers must cast it to an interface the object supports or use
        /// late binding.
        /// </summary>
        [DispId(1)]
        object Parent {
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Sets a pattern fill. The chosen pattern can later be read back through the read-only
        /// Pattern property.
        /// </summary>
        [DispId(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Patterned([In()] Microsoft.Office.Core.MsoPatternType Pattern);

        /// <summary>
        /// The three arguments are sent as integers [In] only. They correspond to the read-only
        /// GradientStyle, GradientVariant and PresetGradientType properties.
        /// </summary>
        [DispId(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PresetGradient(
                   [In()] Microsoft.Office.Core.MsoGradientStyle Style, 
                   [In()] int Variant, 
                   [In()] Microsoft.Office.Core.MsoPresetGradientType PresetGradientType);

        /// <summary>
        /// Sets a preset texture. The chosen texture is what the read-only PresetTexture property
        /// returns.
        /// </summary>
        [DispId(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PresetTextured([In()] Microsoft.Office.Core.MsoPresetTexture PresetTexture);

        /// <summary>
        /// Takes no arguments; the fill color is set separately through ForeColor.
        /// </summary>
        [DispId(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Solid();

        /// <summary>
        /// The picture path is sent as a BSTR. Whether the file exists and can be read is checked
        /// only by the COM object.
        /// </summary>
        [DispId(17)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UserPicture(
                   [In()] [MarshalAs(UnmanagedType.BStr)] string PictureFile);
 
        /// <summary>
        /// Unlike Font.Color, both colors have setters, and each one passes a ColorFormat as an
        /// interface pointer.
        /// </summary>
        [DispId(100)]
        ColorFormat BackColor {
            [DispId(100)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(100)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(101)]
        ColorFormat ForeColor {
            [DispId(101)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(101)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Read-only. Use PresetGradient to change the style.
        /// </summary>
        [DispId(104)]
        Microsoft.Office.Core.MsoGradientStyle GradientStyle {
            [DispId(104)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only and passed as an int. It is the Variant argument of PresetGradient as seen
        /// afterwards.
        /// </summary>
        [DispId(105)]
        int GradientVariant {
            [DispId(105)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(106)]
        Microsoft.Office.Core.MsoPatternType Pattern {
            [DispId(106)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(107)]
        Microsoft.Office.Core.MsoPresetGradientType PresetGradientType {
            [DispId(107)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(108)]
        Microsoft.Office.Core.MsoPresetTexture PresetTexture {
            [DispId(108)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Texture type has no matching setter method in this interface, so it can only be read
        /// here.
        /// </summary>
        [DispId(110)]
        Microsoft.Office.Core.MsoTextureType TextureType {
            [DispId(110)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Transparency is a read-write float. Its range is not checked on the managed side.
        /// </summary>
        [DispId(111)]
        float Transparency {
            [DispId(111)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(111)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The fill type is read-only and shows which kind of fill the methods above last produced.
        /// </summary>
        [DispId(112)]
        Microsoft.Office.Core.MsoFillType Type {
            [DispId(112)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(113)]
        Microsoft.Office.Core.MsoTriState Visible {
            [DispId(113)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(113)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The stops collection comes from the shared Core library type and is returned as a
        /// wrapped interface pointer.
        /// </summary>
        [DispId(114)]
        Microsoft.Office.Core.GradientStops GradientStops {
            [DispId(114)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The X and Y offsets are separate properties, so moving a texture on both axes takes two
        /// COM calls.
        /// </summary>
        [DispId(115)]
        float TextureOffsetX {
            [DispId(115)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(115)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(116)]
        float TextureOffsetY {
            [DispId(116)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(116)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(117)]
        Microsoft.Office.Core.MsoTextureAlignment TextureAlignment {
            [DispId(117)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(117)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The horizontal and vertical scales are independent floats, each set by its own call.
        /// </summary>
        [DispId(118)]
        float TextureHorizontalScale {
            [DispId(118)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(118)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(119)]
        float TextureVerticalScale {
            [DispId(119)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(119)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Tiling uses the tri-state enum, sent in both directions as its integer.
        /// </summary>
        [DispId(120)]
        Microsoft.Office.Core.MsoTriState TextureTile {
            [DispId(120)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(120)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The angle is a read-write float and is not normalized on the managed side.
        /// </summary>
        [DispId(123)]
        float GradientAngle {
            [DispId(123)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(123)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
    #endregion

    #region Interface Font
    /// <summary>
    /// Font interface with a read-only color and read-write size and face names.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1009:ClosingParenthesisMustBeSpacedCorrectly", Justification = "Unable to fix warnings")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1633:FileMustHaveHeader", Justification = "Unable to fix warnings")]
    [ComImport()]
    [Guid("91493495-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifierAttribute()]
    public interface Font {
        
        /// <summary>
        /// Color has no setter, so the color object cannot be replaced through this property.
        /// </summary>
        [DispId(2003)]
        ColorFormat Color {
            [DispId(2003)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Size is a float that is read and written through the same DispId 2014.
        /// </summary>
        [DispId(2014)]
        float Size {
            [DispId(2014)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(2014)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Name, NameFarEast and NameAscii are three separate BSTR properties with consecutive
        /// DispIds. Setting one does not, on the managed side, set the others.
        /// </summary>
        [DispId(2015)]
        string Name {
            [DispId(2015)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2015)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The far-east face name has its own getter and setter and is marshaled like Name.
        /// </summary>
        [DispId(2016)]
        string NameFarEast {
            [DispId(2016)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2016)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The ASCII face name follows the same BSTR rules as the other two names.
        /// </summary>
        [DispId(2017)]
        string NameAscii {
            [DispId(2017)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2017)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
    #endregion
    
    #region Interface Fonts
    /// <summary>
    /// Collection of fonts. Its only declared member makes the collection enumerable from managed
    /// code.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1009:ClosingParenthesisMustBeSpacedCorrectly", Justification = "Unable to fix warnings")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.SpacingRules", "SA1633:FileMustHaveHeader", Justification = "Unable to fix warnings")]
    [ComImport()]
    [DefaultMember("Item")]
    [Guid("91493467-5A91-11CF-8700-00AA0060263B")]
    [TypeIdentifierAttribute()]
    public interface Fonts : Collection
    {
        /// <summary>
        /// DispId -4 is the standard COM new-enum member. The custom marshaler wraps the returned
        /// COM enumerator as a managed IEnumerator, which lets foreach walk the fonts. The
        /// marshaler is named by an assembly-qualified string, so that assembly must be loadable at
        /// run time.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Collections.IEnumerator GetEnumerator();
    }
    #endregion
}
