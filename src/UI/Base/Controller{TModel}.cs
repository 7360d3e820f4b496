using System;
using System.Reflection;

namespace AkteImporter.UI.Base
{
    public abstract class Controller<TModel> : Controller, IController<TModel> where TModel : class
    {
        private TModel _model;

        /// <summary>
        /// Setting the same reference does nothing. A null model is stored but announces no
        /// changes.
        /// </summary>
        public TModel Model
        {
            get => _model;
            set
            {
                if (Model == value) return;
                // For a new non-null model, a change is announced for every public property of the
                // concrete controller type, so bound screens refresh everything.
                var properties = GetType().GetProperties();
                _model = value;
                if (_model == null) return;
                foreach (PropertyInfo prop in properties)
                {
                    OnPropertyChanged(prop.Name);
                }
            }
        }

        protected Controller(TModel model)
        {
            Model = model;
        }

        /// <summary>
        /// Hash code and equality come from the model, so controllers holding equal models are equal;
        /// without a model, from the controller itself. A controller always equals itself.
        /// </summary>
        public override int GetHashCode()
        {
            return Model?.GetHashCode() ?? base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || (Model?.Equals((obj as Controller<TModel>)?.Model) ?? false);
        }
    }
}
