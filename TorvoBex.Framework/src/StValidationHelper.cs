/*
 * Turns stored validation-rule definitions into DevExpress validation rules and attaches them to
 * the editors of WinForms forms. AddRequiredFields reads a form's RequiredCategoryAttribute and
 * fetches that category's fields from IRequiredFieldService. Each field's rule JSON goes through
 * ParseToJson, and SetValidateRule registers the result with a DXValidationProvider for the editor
 * whose EditValue binding names that field. GetRequiredFields goes the other way: it instantiates
 * each attributed form to list its bindable editors as candidate fields. Both paths rely on
 * FindAllControl and GetFieldInfo to match editors to fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using TorvoBex.DTO.Sys;
using TorvoBex.Framework.Utility;
using TorvoBex.Model;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using TorvoBex.Service.Sys;
using TorvoBex.Utility;

namespace TorvoBex.Framework
{
    public static class StValidationHelper
    {
        /// <summary>
        /// Maps each listed StConditionOperator member one-to-one onto a DevExpress
        /// ConditionOperator; any other value, including an integer cast to the enum, falls to
        /// ConditionOperator.None.
        /// </summary>
        public static DevExpress.XtraEditors.DXErrorProvider.ConditionOperator ParseToConditionOperator(this StConditionOperator stRule)
        {
            switch (stRule)
            {
                case StConditionOperator.等于:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.Equals;
                case StConditionOperator.不等于:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.NotEquals;
                case StConditionOperator.在值1与值2之间:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.Between;
                case StConditionOperator.不在值1与值2之间:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.NotBetween;
                case StConditionOperator.大于:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.Greater;
                case StConditionOperator.大于等于:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.GreaterOrEqual;
                case StConditionOperator.小于:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.Less;
                case StConditionOperator.小于等于:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.LessOrEqual;
                case StConditionOperator.开始于:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.BeginsWith;
                case StConditionOperator.结束于:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.EndsWith;
                case StConditionOperator.相似:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.Like;
                case StConditionOperator.不相似:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.NotLike;
                case StConditionOperator.包含:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.Contains;
                case StConditionOperator.不包含:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.NotContains;
                case StConditionOperator.为空:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsBlank;
                case StConditionOperator.不为空:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
                case StConditionOperator.所有:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.AnyOf;
                case StConditionOperator.一个也没有:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.NotAnyOf;
                default:
                    return DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.None;
            }
        }

        /// <summary>
        /// True only for BoolEnum.是; every other value reads as false.
        /// </summary>
        public static bool ToBool(this BoolEnum bo)
        {
            return bo == BoolEnum.是;
        }

        /// <summary>
        /// Picks the branch by ValidationType, not by runtime class: if the object's class does not
        /// match that type, the cast yields null and so does the method. It also returns null for
        /// None, for unlisted types, and for an IsRequired rule whose 是否必填 is not 是, so callers
        /// must handle a null rule.
        /// </summary>
        public static DevExpress.XtraEditors.DXErrorProvider.ValidationRule ParseToRule(this StValidationRule stRule)
        {
            DevExpress.XtraEditors.DXErrorProvider.ValidationRule cRule = null;
            switch (stRule.ValidationType)
            {
                case StValidationType.None:
                    cRule = null;
                    break;
                case StValidationType.Condition:
                    StConditionValidationRule condition = stRule as StConditionValidationRule;
                    if (condition != null)
                    {
                        cRule = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule(condition.字段名称)
                        {
                            CaseSensitive = condition.是否区分大小写.ToBool(),
                            ConditionOperator = condition.条件操作符.ParseToConditionOperator(),
                            ErrorText = condition.错误提示信息,
                            ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default,
                            Value1 = condition.值1,
                            Value2 = condition.值2
                        };

                    }
                    break;
                case StValidationType.IsRequired:
                    StIsRequiredValidationRule required = stRule as StIsRequiredValidationRule;
                    if (required != null && required.是否必填.ToBool())
                    {
                        // A required field becomes an IsNotBlank condition on 字段名称, with no
                        // comparison values.
                        cRule = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule(required.字段名称)
                        {
                            CaseSensitive = required.是否必填.ToBool(),
                            ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank
                        };

                    }
                    break;
                case StValidationType.Regex:
                    StRegexValidationRule regex = stRule as StRegexValidationRule;
                    if (regex != null)
                    {
                        cRule = new RegexValidationRule(regex.字段名称, regex.正则表达式);
                    }
                    break;
            }
            // This runs after the switch so that every non-null rule, whatever its kind, carries
            // the definition's 错误提示信息 and the default error type; for Condition it rewrites the
            // same values set above.
            if (cRule != null)
            {
                cRule.ErrorText = stRule.错误提示信息;
                cRule.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default;
            }
            return cRule;
        }

        /// <summary>
        /// Builds the catalogue of forms and fields on which required-field rules can be
        /// configured. Each listed assembly is loaded from the application's base directory. Every
        /// non-generic class whose RequiredCategoryAttribute has a non-empty CategoryKey is then
        /// created through its public parameterless constructor, and, if it is a Control, its
        /// editors are listed. A missing assembly, a type that fails to load, or a class without
        /// such a constructor throws and aborts the whole scan.
        /// </summary>
        public static List<RequiredCategoryViewDto> GetRequiredFields()
        { 
            var _appPath = Thread.GetDomain().BaseDirectory;
            var dlls = new List<string>
            {
                "TorvoBex.Crm.dll",
                "TorvoBex.BasicSetting.dll",
                "TorvoBex.Bud.dll",
                "TorvoBex.CM.dll",
                "TorvoBex.FI.dll",
                "TorvoBex.Forms.dll",
                "TorvoBex.Mm.dll"
                
            };
            var categories = new List<RequiredCategoryViewDto>();
            foreach (var dllName in dlls)
            {
                var ass = Assembly.LoadFrom(System.IO.Path.Combine(_appPath, dllName));
                // The attribute helper serves only as a filter here; the attribute itself is read
                // again for each type below.
                var types = ass.GetTypes().Where(t => t.IsClass && !t.IsGenericType &&
                    !string.IsNullOrEmpty(CustomAttributeHelper.GetCustomAttributeValue<RequiredCategoryAttribute>(t, f => f.CategoryKey))).ToArray();
                foreach (var type in types)
                {
                    var att = type.GetCustomAttributes(typeof(RequiredCategoryAttribute), true).FirstOrDefault() as RequiredCategoryAttribute;
                    var categoryKey = att.CategoryKey;
                    var categoryName = att.CategoryName;
                    // Creating the form runs its constructor, which builds the child controls and
                    // data bindings that GetFieldInfo reads; the instance exists only to be
                    // inspected and is disposed afterwards.
                    var ctrl = type.Assembly.CreateInstance(type.FullName) as Control;
                    if (ctrl != null)
                    {
                        var ctrls = FindAllControl(ctrl);
                        // Keeps editors that are enabled, editable and not read-only (visibility
                        // is not checked, unlike AddRequiredControls). It then keeps those whose
                        // binding resolves to a property with a Display name; ValidateRuleJson
                        // starts empty because no rule is configured yet.
                        var fields = ctrls.OfType<DevExpress.XtraEditors.BaseEdit>()
                            .Where(a => !a.Properties.ReadOnly && a.Properties.Editable && a.Enabled).ToList()
                            .Select(edit => new
                            {
                                ctrl = edit,
                                field = GetFieldInfo(edit)
                            }).Where(a =>
                            {
                                return !string.IsNullOrEmpty(a.field.Key) && !string.IsNullOrEmpty(a.field.Value);
                            }).Select(a => new RequiredFieldViewDto
                            {
                                FieldName = a.field.Key,
                                DisplayName = a.field.Value,
                                ValidateRuleJson = string.Empty,

                            }).ToList();
                        var category = new RequiredCategoryViewDto
                        {
                            CategoryKey = categoryKey,
                            CategoryName = categoryName,
                            Fields = fields
                        };
                        // A category is added even when no editor qualifies, giving it an empty
                        // Fields list.
                        categories.Add(category);
                        ctrl.Dispose();
                    }
                }
            }
            return categories;
        }

        /// <summary>
        /// Finds the data member behind an editor's EditValue binding and its display name. The
        /// data source is unwrapped from one BindingSource level; a Type is used as is, and
        /// anything else goes to ListBindingHelper.GetListItemType to get a list's item type.
        /// Example: member "Code" on a BindingSource whose DataSource is a type with property Code
        /// marked [Display(Name = "Code no.")] yields ("Code", "Code no."). Any miss returns a
        /// default pair whose Key and Value are null.
        /// </summary>
        private static KeyValuePair<string, string> GetFieldInfo(DevExpress.XtraEditors.BaseEdit edit)
        {
            if (edit != null && edit.DataBindings["EditValue"] != null)
            {
                var name = edit.DataBindings["EditValue"].BindingMemberInfo.BindingField;
                Type type = null;
                var dataSource = edit.DataBindings["EditValue"].DataSource;
                if (dataSource is BindingSource)
                    dataSource = ((BindingSource)dataSource).DataSource;
                if (dataSource is Type)
                {
                    type = ((Type)dataSource).UnderlyingSystemType;
                }
                else
                {
                    type = ListBindingHelper.GetListItemType(dataSource);
                }
                // Only public properties are found, matched by exact, case-sensitive name.
                var obj = type.GetProperty(name);
                if (obj == null)
                    return new KeyValuePair<string, string>();
                var attrs = (DisplayAttribute[])obj.GetCustomAttributes(typeof(DisplayAttribute), false);
                string description = string.Empty;
                // Only the first DisplayAttribute's Name is used; the false argument skips
                // inherited attributes.
                if (attrs.Length > 0)
                    description = attrs[0].Name;
                if (description.HasValue())
                    return new KeyValuePair<string, string>(name, description);
                else return new KeyValuePair<string, string>();
            }
            return new KeyValuePair<string, string>();
        }

        /// <summary>
        /// Deserializes twice: first as the base StValidationRule only to read ValidationType, then
        /// again as the matching subclass so its own properties get filled. It returns null when
        /// the first pass yields null or the type is None. A type with no case here comes back as
        /// the base object, which carries no rule-specific settings.
        /// </summary>
        public static StValidationRule ParseToJson(string ruleJson)
        {
            var rule = JsonHelper.DeserializeObject<StValidationRule>(ruleJson);
            if (rule == null)
                return null;
            switch (rule.ValidationType)
            {
                case StValidationType.None:
                    return null;
                case StValidationType.Condition:
                    return JsonHelper.DeserializeObject<StConditionValidationRule>(ruleJson);
                case StValidationType.IsRequired:
                    return JsonHelper.DeserializeObject<StIsRequiredValidationRule>(ruleJson);
                case StValidationType.Regex:
                    return JsonHelper.DeserializeObject<StRegexValidationRule>(ruleJson);
                default:
                    return rule;
            }
        }

        /// <summary>
        /// Reads a non-public instance field by name from the object's runtime type or, failing
        /// that, from its base classes. Returns default(T) when no class in the chain declares it;
        /// a value that is not a T makes the cast throw InvalidCastException.
        /// </summary>
        public static T GetPrivateField<T>(object instance, string fieldname)
        {
            BindingFlags flag = BindingFlags.Instance | BindingFlags.NonPublic;
            Type type = instance.GetType();
            FieldInfo field = type.GetField(fieldname, flag);
            if (field == null && type.BaseType != null)
            {
                //查一下父类
                field = GetBasePrivateField(type, fieldname, flag);
            }
            return field == null ? default(T) : (T)field.GetValue(instance);
        }

        /// <summary>
        /// Recurses up the inheritance chain because GetField does not return private fields
        /// declared on base types, so each level must be queried on its own. The first call repeats
        /// the lookup already done on the starting type.
        /// </summary>
        private static FieldInfo GetBasePrivateField(Type type, string fieldname, BindingFlags flag)
        {
            FieldInfo field = type.GetField(fieldname, flag);
            if (field == null && type.BaseType != null)
            {
                return GetBasePrivateField(type.BaseType, fieldname, flag);
            }
            return field;
        }


        /// <summary>
        /// Collects editors depth-first: a BaseEdit is added and its children are not searched,
        /// while any other control is descended into. Order follows each Controls collection, and
        /// the parent itself is never included.
        /// </summary>
        private static List<Control> FindAllControl(Control parent)
        {

            var allctrl = new List<Control>();
            foreach (Control ctrl in parent.Controls)
            {
                if (ctrl is BaseEdit)
                {
                    allctrl.Add(ctrl);
                }
                else
                {
                    allctrl.AddRange(FindAllControl(ctrl));
                }
            }
            return allctrl;
        }


        /// <summary>
        /// The category key comes from RequiredCategoryAttribute on the form's runtime type or a
        /// base type; a form without it is left untouched. Fields whose ValidateType is None are
        /// dropped before matching.
        /// </summary>
        public static void AddRequiredFields(Control parent, DXValidationProvider dxValidationProvider)
        {
            var requiredAtt = parent.GetType().GetCustomAttributes(typeof(RequiredCategoryAttribute), true).FirstOrDefault() as RequiredCategoryAttribute;
            if (requiredAtt != null)
            {
                var category = ServiceFactory.Invoke<IRequiredFieldService, RequiredCategoryViewDto>(f =>
                    f.GetRequiredCategory(requiredAtt.CategoryKey));
                // requiredFields is null when the service returns no category or an empty field
                // list; AddRequiredControls then matches nothing and sets no rules.
                var requiredFields = category == null || !category.Fields.Any() ? null : category.Fields.Where(a => (StValidationType)a.ValidateType != StValidationType.None).ToList();
                AddRequiredControls(parent, requiredFields, dxValidationProvider);
            }
        }


        /// <summary>
        /// Proceeds only when the form has a non-null private field requiredFieldComponent1 of type
        /// RequiredFieldComponent, so that component must sit on the form for rules to be attached.
        /// Each visible, enabled, editable, non-read-only editor is matched by its bound member
        /// name to a field's FieldName. That field's rule JSON is then parsed and applied.
        /// </summary>
        private static void AddRequiredControls(Control parent, List<RequiredFieldViewDto> requiredFields, DXValidationProvider dxValidationProvider)
        {
            RequiredFieldComponent requiredFieldComponent = GetPrivateField<RequiredFieldComponent>(parent, "requiredFieldComponent1");
            if (requiredFieldComponent != null)
            {
                List<Control> allCtrls = FindAllControl(parent);
                foreach (var edit in allCtrls.OfType<DevExpress.XtraEditors.BaseEdit>().Where(a => !a.Properties.ReadOnly && a.Properties.Editable && a.Enabled && a.Visible)
                    .Select(ctrl => new
                    {
                        ctrl = ctrl,
                        field = GetFieldInfo(ctrl)
                    }).Select(a => new
                    {
                        ctrl = a.ctrl,
                        field = a.field
                    }))
                {
                    // SingleOrDefault throws InvalidOperationException if two fields share the
                    // same FieldName.
                    var current = requiredFields != null ? requiredFields.SingleOrDefault(a => a.FieldName == edit.field.Key) : null;
                    if (current != null)
                    {
                        SetValidateRule(edit.ctrl, ParseToJson(current.ValidateRuleJson), dxValidationProvider);
                    }
                }

            }
        }

        /// <summary>
        /// Chooses the DevExpress rule by the definition's runtime class. Unlike ParseToRule, it
        /// names the rule from Name rather than 字段名称. When stRule is null, of another class, or an
        /// IsRequired rule whose 是否必填 is not 是, null is passed to SetValidationRule.
        /// </summary>
        private static void SetValidateRule(System.Windows.Forms.Control ctrl, StValidationRule stRule, DXValidationProvider dxValidationProvider)
        {
            DevExpress.XtraEditors.DXErrorProvider.ValidationRule validRule = null;
            if (stRule is StIsRequiredValidationRule)
            {
                StIsRequiredValidationRule required = stRule as StIsRequiredValidationRule;
                if (required.是否必填 == BoolEnum.是)
                {
                    validRule = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule(required.Name)
                    {
                        ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank,
                        ErrorText = required.错误提示信息
                    };
                }
            }
            else if (stRule is StConditionValidationRule)
            {
                StConditionValidationRule condition = stRule as StConditionValidationRule;
                validRule = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule(condition.Name)
                {
                    ConditionOperator = condition.条件操作符.ParseToConditionOperator(),
                    ErrorText = condition.错误提示信息,
                    CaseSensitive = condition.是否区分大小写.ToBool(),
                    Value1 = condition.值1,
                    Value2 = condition.值2
                };
            }
            else if (stRule is StRegexValidationRule)
            {
                StRegexValidationRule regex = stRule as StRegexValidationRule;
                validRule = new RegexValidationRule(regex.Name, regex.正则表达式)
                {
                    ErrorText = regex.错误提示信息
                };
            }
            dxValidationProvider.SetValidationRule(ctrl, validRule);
        }


        /// <summary>
        /// Changes whether one property of obj is Browsable at run time, for example in a property
        /// grid. If the property holds one of the shared BrowsableAttribute.Yes/No instances, it
        /// first gets its own instance through SetOwnAttribute, so the private field written next
        /// affects only this property. The field is looked up under two names because the
        /// attribute's storage field is named differently across framework builds. An unknown
        /// propertyName makes pc[propertyName] null and throws.
        /// </summary>
        public static void SetPropertyVisibility(object obj, string propertyName, bool visible)
        {
            Type t = typeof(BrowsableAttribute);
            PropertyDescriptorCollection pc = TypeDescriptor.GetProperties(obj);
            // Attribute does not overload ==, so this compares references and detects the static
            // shared instances rather than equal values.
            if (pc[propertyName].Attributes[t] == BrowsableAttribute.Yes || pc[propertyName].Attributes[t] == BrowsableAttribute.No)
            {
                SetOwnAttribute(pc[propertyName], new BrowsableAttribute(visible));
            }
            AttributeCollection atts = pc[propertyName].Attributes;
            FieldInfo field = t.GetField("browsable", BindingFlags.Instance | BindingFlags.NonPublic) ?? t.GetField("<Browsable>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
            field.SetValue(atts[t], visible);
        }

        /// <summary>
        /// Uses the same technique as SetPropertyVisibility, applied to ReadOnlyAttribute and its
        /// isReadOnly field or auto-property backing field.
        /// </summary>
        public static void SetPropertyReadOnly(object obj, string propertyName, bool readOnly)
        {
            Type t = typeof(ReadOnlyAttribute);
            PropertyDescriptorCollection pc = TypeDescriptor.GetProperties(obj);
            if (pc[propertyName].Attributes[t] == ReadOnlyAttribute.Yes || pc[propertyName].Attributes[t] == ReadOnlyAttribute.No)
            {
                SetOwnAttribute(pc[propertyName], new ReadOnlyAttribute(readOnly));
            }
            AttributeCollection atts = pc[propertyName].Attributes;
            FieldInfo field = t.GetField("isReadOnly", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.CreateInstance) ?? t.GetField("<IsReadOnly>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
            field.SetValue(atts[t], readOnly);
        }

        /// <summary>
        /// 属性没有自己的特性时给它一个, 不改所有属性共用的Yes/No
        /// </summary>
        private static void SetOwnAttribute(PropertyDescriptor property, Attribute attribute)
        {
            // AttributeArray is a non-public property of MemberDescriptor whose setter replaces
            // the descriptor's attribute set. Attributes of the same exact type are removed before
            // the new one is appended, leaving the property a single instance of it.
            PropertyInfo attributeArray = typeof(MemberDescriptor).GetProperty("AttributeArray", BindingFlags.Instance | BindingFlags.NonPublic);
            attributeArray.SetValue(property, ((Attribute[])attributeArray.GetValue(property)).Where(a => a.GetType() != attribute.GetType()).Concat(new[] { attribute }).ToArray());
        }
    }
}
