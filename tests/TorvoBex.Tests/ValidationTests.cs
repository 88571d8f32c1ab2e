/*
 * Tests RequiredFieldComponent and StValidationHelper, which apply the rules defined for a form's
 * category to DevExpress editors through a DXValidationProvider. The nested forms are built the
 * way designer code would build them: a RequiredCategory attribute names the category, and editors
 * are bound to Customer properties whose Display names are what the rules match. The tests log in
 * first, and the expected rule messages come from the server's data. Other tests cover how a field
 * name is read from an editor's binding, parsing rule JSON into typed rules and then editor rules,
 * switching property-grid attributes, and the syntax-highlighting editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using TorvoBex.Framework;
using TorvoBex.Model;
using Xunit;

namespace TorvoBex.Tests
{
    [Collection("server")]
    public class ValidationTests
    {
        /// <summary>
        /// The Display names are the field names that rules and GetRequiredFields use; the expected
        /// field list follows this declaration order.
        /// </summary>
        public class Customer : EntityBase
        {
            [Display(Name = "客户姓名")] public string CustomerName { get; set; }
            [Display(Name = "客户编号")] public string CustomerNo { get; set; }
            [Display(Name = "联系电话")] public string Phone { get; set; }
            [Display(Name = "面积")] public string Area { get; set; }
            [Display(Name = "来源")] public string Source { get; set; }
            [Display(Name = "备注")] public string Remark { get; set; }
        }

        /// <summary>
        /// A module form as the designer writes it: a requiredFieldComponent1 and editors bound to the entity
        /// (through a BindingSource or directly), and a memo editor bound to a table column.
        /// </summary>
        [RequiredCategory("IntentCustomerEdit", "意向客户登记")]
        public class CustomerForm : XtraForm
        {
            /// <summary>
            /// Kept under the designer's default name; OtherNamedForm below keeps its component
            /// under another name and passes validation with an empty customer name.
            /// </summary>
            private RequiredFieldComponent requiredFieldComponent1 = new RequiredFieldComponent();

            public CustomerForm()
                : this(new BindingSource { DataSource = typeof(Customer) })
            {
            }

            public CustomerForm(Customer customer)
                : this(new BindingSource { DataSource = customer })
            {
            }

            public CustomerForm(object source)
            {
                // Bound to a DataTable column rather than an entity property, so no Display name
                // is found for it and no rule applies; it is added before the entity editors.
                var memo = new TextEdit { Name = "Memo" };
                memo.DataBindings.Add("EditValue", new BindingSource { DataSource = MemoTable() }, "Memo");
                this.Controls.Add(memo);
                // The DeclaringType check skips members inherited from EntityBase; each editor is
                // named after its property.
                foreach (var property in typeof(Customer).GetProperties().Where(p => p.DeclaringType == typeof(Customer)))
                {
                    var edit = new TextEdit { Name = property.Name };
                    edit.DataBindings.Add("EditValue", source, property.Name);
                    this.Controls.Add(edit);
                }
                this.requiredFieldComponent1.ContainerControl = this;
            }

            /// <summary>
            /// One column and one row holding an empty string, so the bound editor has a current
            /// value.
            /// </summary>
            public static DataTable MemoTable()
            {
                var table = new DataTable();
                table.Columns.Add("Memo");
                table.Rows.Add("");
                return table;
            }

            public bool Validate(out string[] errors)
            {
                // The component's own result is returned; the messages are read afterwards from
                // its private provider, as the ErrorText of each invalid editor's rule in the
                // order the provider reports them.
                bool valid = this.requiredFieldComponent1.Validate();
                var provider = Ui.Get<DXValidationProvider>(this.requiredFieldComponent1, "dxValidationProvider");
                errors = provider.GetInvalidControls().Select(c => provider.GetValidationRule(c).ErrorText).ToArray();
                return valid;
            }
        }

        public ValidationTests()
        {
            Server.LoginAs();
        }

        /// <summary>
        /// A form that carries the category but keeps its rules component under another name.
        /// </summary>
        [RequiredCategory("IntentCustomerQuick", "意向客户快速登记")]
        public class OtherNamedForm : XtraForm
        {
            /// <summary>
            /// Public so the test can call Validate on it directly.
            /// </summary>
            public RequiredFieldComponent rules = new RequiredFieldComponent();

            public OtherNamedForm()
            {
                var edit = new TextEdit();
                edit.DataBindings.Add("EditValue", new BindingSource { DataSource = new Customer() }, "CustomerName");
                this.Controls.Add(edit);
                this.rules.ContainerControl = this;
            }
        }

        [Fact]
        public void ServerRules_RejectAndAcceptEditorValues()
        {
            Ui.Run(() =>
            {
                // Every field except Remark breaks one rule: empty name, lowercase prefix,
                // five-digit phone, area above 500, and a source other than web. Remark is empty
                // yet gets no message.
                var bad = new Customer { CustomerName = "", CustomerNo = "kh001", Phone = "12345", Area = "600", Source = "shop", Remark = "" };
                // the entity through a BindingSource, bound directly, and as the current item of a list
                foreach (var source in new object[] { new BindingSource { DataSource = bad }, bad, new BindingSource { DataSource = new List<Customer> { bad } } })
                {
                    using (var form = new CustomerForm(source))
                    {
                        form.Show();
                        string[] errors;
                        // All three ways of binding must produce the same five messages in the
                        // same order.
                        Assert.False(form.Validate(out errors));
                        Assert.Equal(new[] { "客户姓名不能为空", "客户编号必须以KH开头", "请输入11位手机号码", "面积须在10到500之间", "来源只能是web" }, errors);
                    }
                }

                // "WEB" passes the source rule in uppercase, and an empty Remark passes, so no
                // rule requires it.
                var good = new Customer { CustomerName = "王建国", CustomerNo = "KH001", Phone = "13812345678", Area = "120", Source = "WEB", Remark = "" };
                using (var form = new CustomerForm(good))
                {
                    form.Show();
                    string[] errors;
                    Assert.True(form.Validate(out errors));
                    Assert.Empty(errors);
                }
            });
        }

        [Fact]
        public void EditorsAndFormsWithoutWhatTheRulesNeed_AreLeftUnchecked()
        {
            Ui.Run(() =>
            {
                // Not attached to any form; each loose editor shows which Display name its binding
                // yields.
                var component = new RequiredFieldComponent();
                var customer = new Customer();
                var throughSource = new TextEdit();
                throughSource.DataBindings.Add("EditValue", new BindingSource { DataSource = customer }, "CustomerNo");
                Assert.Equal("客户编号", component.GetStValidateRule(throughSource));
                var direct = new TextEdit();
                direct.DataBindings.Add("EditValue", customer, "CustomerName");
                Assert.Equal("客户姓名", component.GetStValidateRule(direct));
                var column = new TextEdit();
                column.DataBindings.Add("EditValue", new BindingSource { DataSource = CustomerForm.MemoTable() }, "Memo");
                // A DataTable column and an unbound editor both give an empty string, so no rule
                // is looked up for them.
                Assert.Equal("", component.GetStValidateRule(column));
                Assert.Equal("", component.GetStValidateRule(new TextEdit()));

                using (var form = new OtherNamedForm())
                {
                    // Validate reports true even though CustomerName is empty.
                    Assert.True(form.rules.Validate());
                }
            });
        }

        [Fact]
        public void RequiredFields_AreReadFromTheModulesBesideTheProgram()
        {
            // the module assemblies (here copies of this one) lie beside the program, which was started from another folder
            string[] modules = { "TorvoBex.Crm.dll", "TorvoBex.BasicSetting.dll", "TorvoBex.Bud.dll", "TorvoBex.CM.dll", "TorvoBex.FI.dll", "TorvoBex.Forms.dll", "TorvoBex.Mm.dll" };
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string currentDirectory = Environment.CurrentDirectory;
            try
            {
                foreach (var module in modules)
                {
                    // Each copy contains CustomerForm; true overwrites any file left behind by an
                    // earlier run.
                    File.Copy(typeof(CustomerForm).Assembly.Location, Path.Combine(baseDirectory, module), true);
                }
                // Moving the working directory away shows that the modules are found from the
                // program's base directory, not from the current directory.
                Environment.CurrentDirectory = Path.GetTempPath();
                Ui.Run(() =>
                {
                    // First rather than Single, because each of the seven copies reports the same
                    // category.
                    var category = StValidationHelper.GetRequiredFields().First(c => c.CategoryKey == "IntentCustomerEdit");
                    Assert.Equal("意向客户登记", category.CategoryName);
                    Assert.Equal(new[] { "客户姓名", "客户编号", "联系电话", "面积", "来源", "备注" }, category.Fields.Select(f => f.DisplayName));
                });
            }
            finally
            {
                // The directory is restored and the copies deleted even on failure, so no other
                // test picks them up.
                Environment.CurrentDirectory = currentDirectory;
                foreach (var module in modules)
                {
                    File.Delete(Path.Combine(baseDirectory, module));
                }
            }
        }

        [Fact]
        public void RuleJson_ParsesIntoItsRuleType()
        {
            // The JSON uses the rule classes' own property names; ValidationType selects which
            // class is created.
            var required = StValidationHelper.ParseToJson("{\"ValidationType\":\"IsRequired\",\"字段名称\":\"CustomerName\",\"错误提示信息\":\"必填\",\"是否必填\":\"是\"}");
            Assert.Equal(BoolEnum.是, Assert.IsType<StIsRequiredValidationRule>(required).是否必填);
            // A numeric 值1 is accepted for a condition rule.
            var condition = Assert.IsType<StConditionValidationRule>(StValidationHelper.ParseToJson("{\"ValidationType\":\"Condition\",\"字段名称\":\"Area\",\"条件操作符\":\"大于\",\"值1\":10}"));
            Assert.Equal(StConditionOperator.大于, condition.条件操作符);
            Assert.Equal("^a$", Assert.IsType<StRegexValidationRule>(StValidationHelper.ParseToJson("{\"ValidationType\":\"Regex\",\"正则表达式\":\"^a$\"}")).正则表达式);
            // ValidationType None yields null instead of a rule object.
            Assert.Null(StValidationHelper.ParseToJson("{\"ValidationType\":\"None\",\"字段名称\":\"Remark\"}"));
        }

        [Fact]
        public void ParseToRule_BuildsTheEditorRule()
        {
            // The operator maps to DevExpress EndsWith with case sensitivity off, so "abx" passes
            // for "X" while "xab" fails.
            var condition = (ConditionValidationRule)new StConditionValidationRule { ValidationType = StValidationType.Condition, 字段名称 = "No", 条件操作符 = StConditionOperator.结束于, 是否区分大小写 = BoolEnum.否, 值1 = "X", 错误提示信息 = "须以X结尾" }.ParseToRule();
            Assert.Equal(ConditionOperator.EndsWith, condition.ConditionOperator);
            Assert.Equal("须以X结尾", condition.ErrorText);
            Assert.True(condition.Validate(null, "abx"));
            Assert.False(condition.Validate(null, "xab"));

            var regex = new StRegexValidationRule { ValidationType = StValidationType.Regex, 正则表达式 = @"^\d+$", 错误提示信息 = "数字" }.ParseToRule();
            Assert.True(regex.Validate(null, "123"));
            Assert.False(regex.Validate(null, "12a"));

            var required = new StIsRequiredValidationRule { ValidationType = StValidationType.IsRequired, 是否必填 = BoolEnum.是 }.ParseToRule();
            Assert.False(required.Validate(null, ""));
            // A required rule set to 否, or any rule whose type is None, produces no editor rule at
            // all.
            Assert.Null(new StIsRequiredValidationRule { ValidationType = StValidationType.IsRequired, 是否必填 = BoolEnum.否 }.ParseToRule());
            Assert.Null(new StRegexValidationRule { ValidationType = StValidationType.None }.ParseToRule());
        }

        [Fact]
        public void PropertyAttributes_AreChangedForThePropertyGrid()
        {
            var rule = new StConditionValidationRule();
            // Each change is read back through TypeDescriptor, which the property grid also reads.
            StValidationHelper.SetPropertyReadOnly(rule, "字段名称", false);
            Assert.False(TypeDescriptor.GetProperties(rule)["字段名称"].IsReadOnly);
            StValidationHelper.SetPropertyReadOnly(rule, "字段名称", true);
            Assert.True(TypeDescriptor.GetProperties(rule)["字段名称"].IsReadOnly);

            StValidationHelper.SetPropertyVisibility(rule, "ValidationType", true);
            Assert.True(TypeDescriptor.GetProperties(rule)["ValidationType"].IsBrowsable);
            StValidationHelper.SetPropertyVisibility(rule, "ValidationType", false);
            Assert.False(TypeDescriptor.GetProperties(rule)["ValidationType"].IsBrowsable);

            // properties without an attribute of their own: only the one named changes
            var regex = new StRegexValidationRule();
            // Restored in finally and checked afterwards, so the property ends visible and
            // editable even if an assertion fails.
            try
            {
                StValidationHelper.SetPropertyVisibility(regex, "正则表达式", false);
                StValidationHelper.SetPropertyReadOnly(regex, "正则表达式", true);
                Assert.False(TypeDescriptor.GetProperties(regex)["正则表达式"].IsBrowsable);
                Assert.True(TypeDescriptor.GetProperties(regex)["正则表达式"].IsReadOnly);
                Assert.True(TypeDescriptor.GetProperties(regex)["错误提示信息"].IsBrowsable);
                Assert.False(TypeDescriptor.GetProperties(regex)["错误提示信息"].IsReadOnly);
            }
            finally
            {
                StValidationHelper.SetPropertyVisibility(regex, "正则表达式", true);
                StValidationHelper.SetPropertyReadOnly(regex, "正则表达式", false);
            }
            Assert.True(TypeDescriptor.GetProperties(regex)["正则表达式"].IsBrowsable);
            Assert.False(TypeDescriptor.GetProperties(regex)["正则表达式"].IsReadOnly);
        }

        [Fact]
        public void SyntaxTextEditor_HighlightsWithTheAppsMode()
        {
            Ui.Run(() =>
            {
                using (var form = new Form())
                {
                    // as a designer sets it up: mode and text before the editor is shown
                    var editor = new SyntaxTextEditor { Highlighting = "SQL", Text = "select name from customer" };
                    form.Controls.Add(editor);
                    form.Show();
                    // Characters 0–5 are "select", 7–10 are "name" and 12–15 are "from": the two
                    // keywords must share a color and the identifier must differ from it.
                    editor.Select(0, 6);
                    var keyword = editor.SelectionColor;
                    editor.Select(7, 4);
                    Assert.NotEqual(keyword, editor.SelectionColor);
                    editor.Select(12, 4);
                    Assert.Equal(keyword, editor.SelectionColor);
                }
            });
        }
    }
}
