/*
 * Adds a design-time "StValidateRule" property to DevExpress editors and runs required-field
 * validation through an inner DXValidationProvider. When the component is placed in a designer,
 * the root component becomes its ContainerControl, provided that root is a ContainerControl.
 * Validate later hands that container and the provider to StValidationHelper.AddRequiredFields and
 * then asks the provider to validate. The StValidateRule value is not stored. It is worked out
 * from each editor's EditValue binding, by reading the DisplayAttribute name of the bound
 * property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Reflection;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.Framework
{
    [ProvideProperty("StValidateRule", typeof(DevExpress.XtraEditors.BaseEdit))]
    public partial class RequiredFieldComponent : Component, IExtenderProvider, ISupportInitialize
    {
        private ContainerControl _containerControl;
        private bool isInit;

        private readonly Dictionary<DevExpress.XtraEditors.BaseEdit, StValidationRule> _dicRules = new Dictionary<DevExpress.XtraEditors.BaseEdit, StValidationRule>();
        #region 构造函数
        public RequiredFieldComponent()
        {
            InitializeComponent();
        }

        public RequiredFieldComponent(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }
        #endregion

        #region 继承方法
        /// <summary>
        /// 实现IExtenderProvider接口方法
        /// </summary>
        /// <param name="extendee"></param>
        /// <returns></returns>
        public bool CanExtend(object extendee)
        {
            // Every object is accepted here. The ProvideProperty attribute on the class already
            // limits the extender property to BaseEdit editors.
            return true;
        }

        /// <summary>
        /// 容器控件，可在属性框中直接选择
        /// </summary>
        public ContainerControl ContainerControl
        {
            get { return _containerControl; }
            set
            {
                _containerControl = value;
            }
        }
        #endregion

        /// <summary>
        /// 执行验证
        /// </summary>
        public bool Validate()
        {
            // Runs on every Validate call with the current container and the provider, and always
            // before the provider's own check. If no container was set, the helper receives null.
            TorvoBex.Framework.StValidationHelper.AddRequiredFields(_containerControl, dxValidationProvider);
            // Returns the provider's verdict over the rules it holds when the check runs.
            return dxValidationProvider.Validate();
        }

        /// <summary>
        /// 规则需要显示的名称(属性的DisplayName)
        /// </summary>
        /// <param name="edit"></param>
        /// <returns></returns>
        [Description("规则")]
        [Category("验证")]
        public string GetStValidateRule(DevExpress.XtraEditors.BaseEdit edit)
        {
            // An editor without an EditValue binding has no bound property, so its rule name is
            // empty.
            if (edit.DataBindings["EditValue"] == null)
                return string.Empty;

            // This is the member name at the end of the binding path. It is looked up below as a
            // property of the item type.
            string BindingField = edit.DataBindings["EditValue"].BindingMemberInfo.BindingField;//同属性名称

            //控件的数据绑定对象
            object dataSource = edit.DataBindings["EditValue"].DataSource;
            // A BindingSource is unwrapped one level, so the item type comes from the source it
            // wraps.
            if (dataSource is BindingSource)
                dataSource = ((BindingSource)dataSource).DataSource;

            //获取数据对象的类型
            Type objectType = dataSource is Type ? ((Type)dataSource).UnderlyingSystemType : ListBindingHelper.GetListItemType(dataSource);

            // For example, a BindingSource over typeof(Order) with binding field "Amount" looks up
            // Order.Amount. If the item type has no public property of that name, the result is an
            // empty string.
            PropertyInfo objectPro = objectType.GetProperty(BindingField);
            if (objectPro == null)
                return string.Empty;

            DisplayAttribute[] da = (DisplayAttribute[])objectPro.GetCustomAttributes(typeof(DisplayAttribute), false);

            string name = string.Empty;

            // Only the Name of the first DisplayAttribute is used. A property without one gives an
            // empty string.
            if (da.Length > 0)
            {
                name = da[0].Name;
            }

            return name;
        }

        /// <summary>
        /// 实现ISupportInitialize接口方法
        /// </summary>
        public void BeginInit()
        {
        }
        /// <summary>
        /// 实现ISupportInitialize接口方法
        /// </summary>
        public void EndInit()
        {
            // The flag is set at the first EndInit and stays set. BeginInit does nothing.
            if (!isInit)
            {
                isInit = true;
            }
        }


        public override System.ComponentModel.ISite Site
        {
            get { return base.Site; }
            // In a designer, the host's root component is taken as the ContainerControl when it is
            // one, so the container need not be picked by hand. A null site only clears the base
            // site and leaves ContainerControl unchanged.
            set {
                base.Site = value;
                if (value == null)
                    return;
                System.ComponentModel.Design.IDesignerHost service = value.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as System.ComponentModel.Design.IDesignerHost;
                if (service != null)
                {
                    IComponent rootComponent = service.RootComponent;
                    if (rootComponent is ContainerControl)
                    {
                        this.ContainerControl = rootComponent as ContainerControl;
                    }
                }
            }
        }
    }
}
