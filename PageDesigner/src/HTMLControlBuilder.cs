/*
 * Abstract base for factories that produce HTMLControl previews for the designer. The
 * IBaseBuilder<HTMLControl> members are implemented explicitly and forward to protected abstract
 * Build overloads and ModelType, so outside callers reach them only through the interface while
 * subclasses supply just the construction logic and the model type string.
 */
using System;
namespace PageDesigner
{
	/// <summary>
	/// Summary description for HTMLControlBuilder.
	/// </summary>
	// This is the factory class that will build the html control for our models
	// if you notice it implements IBaseBuilder of type 
	// HTMLControl
	// that type is a custom type
	public abstract class HTMLControlBuilder:PortalBuilder.Base.Factory.IBaseBuilder<HTMLControl>,IDisposable
	{
		public HTMLControlBuilder()
		{
		}
		#region IBaseBuilder Members
		// abstract method that we need in the child
		//implementing types of our base builder
		protected virtual HTMLControl Build()
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// constructorValues arrives unchanged from the interface call; how its entries map to a
		/// control's constructor is left to each subclass.
		/// </summary>
		protected abstract HTMLControl Build(object [] constructorValues);
		// implementing interface
		HTMLControl PortalBuilder.Base.Factory.IBaseBuilder<HTMLControl>.Build()
		{
			return Build();
		}

		HTMLControl PortalBuilder.Base.Factory.IBaseBuilder<HTMLControl>.Build(object [] constructorValues)
		{
			return Build(constructorValues);
		}

		public void Dispose()
		{

		}
		/// <summary>
		/// Abstract type of the model we are working with the HTML Builder
		/// </summary>
		protected abstract string ModelType															  
		{
			get;
		}
		/// <summary>
		/// Exposes the subclass's ModelType through the interface without making it public on the
		/// builder.
		/// </summary>
		string  PortalBuilder.Base.Factory.IBaseBuilder<HTMLControl>.Type
		{
			get
			{
				return ModelType;
			}
		}
		#endregion
		~HTMLControlBuilder()
		{
			Dispose();
		}
	}
}
