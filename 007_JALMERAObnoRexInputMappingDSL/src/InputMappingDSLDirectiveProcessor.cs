/*
 * Implements a text-template directive processor for the InputMappingDSL directive, turning each
 * such directive into source code inside the generated transformation class. For each directive it
 * emits a private InputMappingCollection field and a read-only property. It also emits an
 * AddDomainModel call for the domain model type, then code that loads the model file inside a
 * store transaction and can validate it afterwards. Names for the field, property and transaction
 * variable are derived from the provides argument, so the member-generation and load-generation
 * methods must derive them identically. A per-run flag, reset in StartProcessingRun, keeps the
 * path-conversion helper method from being emitted more than once in a single transformation.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.TextTemplating;

namespace JALMERA.ObnoRex.InputMappingDSL
{
    /// <summary>
    /// Holds all directive logic; the sealed subclass below only supplies a concrete public type.
    /// </summary>
    public class InputMappingDSLDirectiveProcessorBase : RequiresProvidesDirectiveProcessor
    {
        /// <summary>
        /// Returned as FriendlyName, so this is the name the processor reports about itself.
        /// </summary>
        public const string InputMappingDSLDirectiveProcessorName = "InputMappingDSLDirectiveProcessor";

        /// <summary>
        /// Key of the required directive parameter naming the model file; its value is rewritten by
        /// PostProcessArguments and then embedded as a string literal in generated code.
        /// </summary>
        private const string requiresFileParameter = "FileName";
        /// <summary>
        /// Key of the optional directive parameter holding validation categories passed to
        /// ValidateStore.
        /// </summary>
        private const string requiresValidationParameter = "Validation";
        /// <summary>
        /// The provides key and its default are the same string, so unless the template renames it
        /// the generated property is called InputMappingCollection and its backing field
        /// inputmappingcollectionValue.
        /// </summary>
        private const string providesModelParameter = "InputMappingCollection";
        private const string defaultProvidesModelParameter = "InputMappingCollection";
        private const string supportedDirectiveName = "InputMappingDSL";

        /// <summary>
        /// True once GenerateTransformCode has handled a supported directive in the current run; it
        /// stops the helper method being written again for later directives, which would define the
        /// same method name twice in one class.
        /// </summary>
        private bool oneTimeCodeGenerated;

        public InputMappingDSLDirectiveProcessorBase()
        {
        }

        /// <summary>
        /// Processor name exposed to the text templating host, taken from the public constant.
        /// </summary>
        protected override string FriendlyName
        {
            get
            {
                return InputMappingDSLDirectiveProcessorName;
            }
        }

        /// <summary>
        /// Case-insensitive ordinal match, so "inputmappingdsl" or "INPUTMAPPINGDSL" are accepted
        /// as well; every override below repeats the same test before acting.
        /// </summary>
        public override bool IsDirectiveSupported(string directiveName)
        {
            return StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0;
        }

        /// <summary>
        /// Runs before any directive of a transformation, so the one-time flag starts false for
        /// each new template.
        /// </summary>
        public override void StartProcessingRun(CodeDomProvider languageProvider, string templateContents, CompilerErrorCollection errors)
        {
            this.oneTimeCodeGenerated = false;
            base.StartProcessingRun(languageProvider, templateContents, errors);
        }

        /// <summary>
        /// Declares which named arguments the directive accepts and their defaults.
        /// </summary>
        protected override void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary)
        {
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
            {
                // A null value leaves FileName with no default, unlike Validation below, so the
                // template has to supply it.
                requiresDictionary[requiresFileParameter] = null;
                // Empty default means validation is off unless the template passes categories;
                // GeneratePostInitializationCode skips ValidateStore for an empty or null value.
                requiresDictionary[requiresValidationParameter] = "";
            }
        }

        /// <summary>
        /// Declares the single provided name, which a template may override to rename the generated
        /// property and field.
        /// </summary>
        protected override void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary)
        {
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
            {
                // Example: with no override the value is "InputMappingCollection"; with
                // InputMappingCollection="Mappings" the property becomes Mappings and the field
                // mappingsValue.
                providesDictionary[providesModelParameter] = defaultProvidesModelParameter;
            }
        }

        /// <summary>
        /// Writes class members into codeBuffer: the model field, its getter property, and at most
        /// once per run a helper that converts model-relative paths to template-relative ones.
        /// </summary>
        protected override void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
        {
            // Without a language provider nothing is written, since CodeDOM needs it to render the
            // members.
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0 && languageProvider != null)
            {
                // Generate code for the model property
                CodeMemberField modelField = new CodeMemberField();
                // Invariant lowercasing plus "Value" gives the field name; for
                // "InputMappingCollection" this is "inputmappingcollectionValue".
                // GeneratePostInitializationCode builds the same name to assign the loaded model,
                // so both must stay in step.
                modelField.Name = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value";
                modelField.Type = new CodeTypeReference(typeof(InputMappingCollection));
                modelField.Attributes = MemberAttributes.Private;

                CodeMemberProperty modelProperty = new CodeMemberProperty();
                // The property keeps the provides value unchanged, so its case differs from the
                // field's and the two names cannot collide.
                modelProperty.Name = providesArguments[providesModelParameter];
                modelProperty.Type = new CodeTypeReference(typeof(InputMappingCollection));
                // Private and get-only: template code reads the model through it, and only the
                // generated load code writes the field.
                modelProperty.Attributes = MemberAttributes.Private;
                modelProperty.HasSet = false;
                modelProperty.HasGet = true;
                modelProperty.GetStatements.Add(new CodeMethodReturnStatement(
                    new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), modelField.Name)));

                // For VisualStudio generate a hepler method that converts a path relative to
                // a model file into a path relative to the t4 template file.  The model path
                // stores relative to the Visual Studio project file. 
                CodeMemberMethod convertModelRelativePathMethod = null;
                // The helper is generated only for the first supported directive of a run and only
                // when the template path points at an existing file; the flag is still set
                // afterwards even if the file check failed, so later directives do not try again.
                if (!this.oneTimeCodeGenerated && File.Exists(this.Host.TemplateFile))
                {
                    convertModelRelativePathMethod = new CodeMemberMethod();
                    convertModelRelativePathMethod.Name = "ConvertInputMappingCollectionRelativePathToTemplateRelativePath";
                    convertModelRelativePathMethod.ReturnType = new CodeTypeReference(typeof(string));
                    convertModelRelativePathMethod.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string), "path"));
                    // Public so template text blocks can call
                    // ConvertInputMappingCollectionRelativePathToTemplateRelativePath(path)
                    // directly.
                    convertModelRelativePathMethod.Attributes = MemberAttributes.Public;

                    // string modelPath = ...;
                    CodeVariableDeclarationStatement modelPath = new CodeVariableDeclarationStatement(
                        typeof(string),
                        "modelPath",
                        new CodePrimitiveExpression(requiresArguments[requiresFileParameter]));
                    // The FileName argument, as it stands when this method runs, is baked in as a
                    // literal rather than read at transform time.
                    convertModelRelativePathMethod.Statements.Add(modelPath);

                    // string templatePath = ...;
                    CodeVariableDeclarationStatement templatePath = new CodeVariableDeclarationStatement(
                        typeof(string),
                        "templatePath",
                        new CodePrimitiveExpression(Host.TemplateFile));
                    // The template path is likewise fixed as a literal from Host.TemplateFile.
                    convertModelRelativePathMethod.Statements.Add(templatePath);

                    // return Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation.ConvertModelRelativePathToTemplateRelativePath(modelPath, templatePath, path);
                    CodeMethodReturnStatement convertModelRelativePathCall = new CodeMethodReturnStatement(
                        new CodeMethodInvokeExpression(
                        new CodeMethodReferenceExpression(
                            new CodeTypeReferenceExpression("Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation"),
                            "ConvertModelRelativePathToTemplateRelativePath"),
                        new CodeVariableReferenceExpression("modelPath"),
                        new CodeVariableReferenceExpression("templatePath"),
                        new CodeVariableReferenceExpression("path")));
                    // The generated body simply forwards the two baked-in paths and the caller's
                    // path to the static ModelingTextTransformation conversion method and returns
                    // its result.
                    convertModelRelativePathMethod.Statements.Add(convertModelRelativePathCall);
                }

                // Generate code to add the models to the host
                CodeGeneratorOptions codeGeneratorOptions = new CodeGeneratorOptions();
                // Same formatting options are used by all three generators in this class, so the
                // emitted fragments look consistent.
                codeGeneratorOptions.BlankLinesBetweenMembers = true;
                codeGeneratorOptions.IndentString = "    ";
                // VerbatimOrder keeps members in the order they are written here; BracingStyle "C"
                // puts braces on their own lines.
                codeGeneratorOptions.VerbatimOrder = true;
                codeGeneratorOptions.BracingStyle = "C";

                // The StringWriter appends straight into codeBuffer, so the generated text lands
                // in the caller's buffer; disposing the writer does not discard that text.
                using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
                {
                    // Write model field and property accessor
                    languageProvider.GenerateCodeFromMember(modelField, writer, codeGeneratorOptions);
                    languageProvider.GenerateCodeFromMember(modelProperty, writer, codeGeneratorOptions);

                    // Write model path conversion method
                    if (convertModelRelativePathMethod != null)
                    {
                        // Null here means the helper was already written earlier in the run or the
                        // template file was not found.
                        languageProvider.GenerateCodeFromMember(convertModelRelativePathMethod, writer, codeGeneratorOptions);
                    }
                }

                // Remember code has been generated
                this.oneTimeCodeGenerated = true;
            }
        }

        /// <summary>
        /// Writes statements that register the domain model types with the transformation before
        /// its store is used.
        /// </summary>
        protected override void GeneratePreInitializationCode(
            string directiveName,
            StringBuilder codeBuffer,
            CodeDomProvider languageProvider,
            IDictionary<string, string> requiresArguments,
            IDictionary<string, string> providesArguments)
        {
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0 && languageProvider != null)
            {
                // For Visual Studio add model namespaces
                string[] modelNamespaces = {
                    "JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel",
				};

                // Generate code
                CodeGeneratorOptions codeGeneratorOptions = new CodeGeneratorOptions();
                codeGeneratorOptions.BlankLinesBetweenMembers = true;
                codeGeneratorOptions.IndentString = "    ";
                codeGeneratorOptions.VerbatimOrder = true;
                codeGeneratorOptions.BracingStyle = "C";

                using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
                {
                    foreach (string modelNamespace in modelNamespaces)
                    {
                        // Produces this.AddDomainModel(typeof(<namespace entry>)); one call per
                        // array entry, of which there is currently one.
                        CodeExpressionStatement addDomainModel = new CodeExpressionStatement(
                            new CodeMethodInvokeExpression(
                                new CodeMethodReferenceExpression(
                                        new CodeThisReferenceExpression(),
                                        "AddDomainModel"),
                                new CodeTypeOfExpression(modelNamespace)));

                        // Statements are rendered one after another into the same buffer in array
                        // order.
                        languageProvider.GenerateCodeFromStatement(addDomainModel, writer, codeGeneratorOptions);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the output encoding from the model file and writes the statements that load the
        /// model, commit or discard the transaction, and optionally validate.
        /// </summary>
        protected override void GeneratePostInitializationCode(
            string directiveName,
            StringBuilder codeBuffer,
            CodeDomProvider languageProvider,
            IDictionary<string, string> requiresArguments,
            IDictionary<string, string> providesArguments)
        {
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
            {
                // Set the output encoding to match that of the model.  If the model does not support encoding
                // information Host.SetOutputEncoding is not called and it is the responsibility of the template
                // author to ensure that the correct encoding is selected.
                string fileName = requiresArguments[requiresFileParameter];
                // An empty or missing file is skipped, leaving the template's own encoding choice
                // in effect.
                if (!string.IsNullOrEmpty(fileName)
                    && File.Exists(fileName))
                {
                    // EncodingHelper inspects the model file so the generated output uses the same
                    // encoding.
                    this.Host.SetOutputEncoding(EncodingHelper.GetEncoding(fileName), false);
                }

                // Generate code
                if (languageProvider != null)
                {
                    // Generate code to load the models
                    string transactionVar = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Transaction";

                    // Declared with a null initializer outside the try so the finally clause can
                    // see it and can tell whether BeginTransaction ever ran; for the default name
                    // it is inputmappingcollectionTransaction.
                    CodeVariableDeclarationStatement transactionVarDeclaration = new CodeVariableDeclarationStatement(
                            new CodeTypeReference(typeof(Transaction)),
                            transactionVar,
                            new CodePrimitiveExpression(null));

                    // Finally-clause body: dispose the transaction only if it was created, so an
                    // exception from BeginTransaction does not cause a null dereference.
                    CodeStatement cleanup = new CodeConditionStatement(
                        new CodeBinaryOperatorExpression(
                            new CodeVariableReferenceExpression(transactionVar),
                            CodeBinaryOperatorType.IdentityInequality,
                            new CodePrimitiveExpression(null)),
                        new CodeExpressionStatement(
                            new CodeMethodInvokeExpression(
                                new CodeVariableReferenceExpression(transactionVar),
                                "Dispose")));

                    List<CodeStatement> statements = new List<CodeStatement>();
                    // A fresh SerializationResult collects load messages and is checked after
                    // loading.
                    statements.Add(new CodeVariableDeclarationStatement(
                            new CodeTypeReference(typeof(SerializationResult)),
                            "serializationResult",
                            new CodeObjectCreateExpression(new CodeTypeReference(typeof(SerializationResult)))));

                    CodeMethodInvokeExpression loadModel = new CodeMethodInvokeExpression(
                        new CodeMethodReferenceExpression(
                            new CodeFieldReferenceExpression(
                                new CodeTypeReferenceExpression(typeof(InputMappingDSLSerializationHelper)), "Instance"),
                            "LoadModel"),
                            new CodeVariableReferenceExpression("serializationResult"),
                            new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"),
                            new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
                            new CodePrimitiveExpression(null),
                            new CodePrimitiveExpression(null));

                    // Stores the loaded model in the field named exactly as GenerateTransformCode
                    // named it, which is what the generated property returns.
                    CodeAssignStatement fileAssignStatement = new CodeAssignStatement(
                        new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value"),
                        loadModel);

                    // The transaction is opened before the load so the store changes made while
                    // loading happen inside it; the "Load" string is its name.
                    statements.Add(new CodeAssignStatement(
                        new CodeVariableReferenceExpression(transactionVar),
                        new CodeMethodInvokeExpression(
                            new CodePropertyReferenceExpression(
                                new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"),
                                "TransactionManager"),
                            "BeginTransaction",
                            new CodePrimitiveExpression("Load"),
                            new CodePrimitiveExpression(true))));

                    // Runs after the transaction begins and before the result check, in that
                    // order.
                    statements.Add(fileAssignStatement);

                    // A failed load throws a SerializationException carrying the result, so Commit
                    // below is reached only after a successful load.
                    CodeConditionStatement checkResults = new CodeConditionStatement(
                        new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("serializationResult"), "Failed"),
                        new CodeThrowExceptionStatement(
                            new CodeObjectCreateExpression(
                                new CodeTypeReference(typeof(SerializationException)),
                                new CodeVariableReferenceExpression("serializationResult"))));
                    statements.Add(checkResults);

                    // Commit is the last try statement; on any earlier exception the finally
                    // clause disposes the transaction without committing it.
                    statements.Add(new CodeExpressionStatement(
                        new CodeMethodInvokeExpression(
                            new CodeVariableReferenceExpression(transactionVar),
                            "Commit")));

                    // No catch clauses are given, so load exceptions propagate out of the
                    // generated code after the finally cleanup.
                    CodeTryCatchFinallyStatement tryFinally = new CodeTryCatchFinallyStatement(statements.ToArray(), new CodeCatchClause[0], new CodeStatement[] { cleanup });

                    // Generate model validation code if requested.
                    CodeMethodInvokeExpression validation = null;
                    string validationCategories;
                    // The Validation argument is read and tested in one step; for example
                    // "Open|Load" would emit this.ValidateStore("Open|Load", this.Errors), while
                    // the empty default emits nothing.
                    if (!string.IsNullOrEmpty(validationCategories = requiresArguments[requiresValidationParameter]))
                    {
                        validation = new CodeMethodInvokeExpression(
                            new CodeThisReferenceExpression(),
                            "ValidateStore",
                            new CodePrimitiveExpression(validationCategories),
                            new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Errors"));
                    }

                    // Generate the code.
                    CodeGeneratorOptions codeGeneratorOptions = new CodeGeneratorOptions();
                    codeGeneratorOptions.BlankLinesBetweenMembers = true;
                    codeGeneratorOptions.IndentString = "    ";
                    codeGeneratorOptions.VerbatimOrder = true;
                    codeGeneratorOptions.BracingStyle = "C";

                    using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
                    {
                        // Emission order matters: the declaration, then the try/finally, then
                        // validation, so validation runs only after a load that did not throw.
                        languageProvider.GenerateCodeFromStatement(transactionVarDeclaration, writer, codeGeneratorOptions);
                        languageProvider.GenerateCodeFromStatement(tryFinally, writer, codeGeneratorOptions);
                        if (validation != null)
                        {
                            languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(validation), writer, codeGeneratorOptions);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adjusts arguments after parsing and before code generation uses them.
        /// </summary>
        protected override void PostProcessArguments(string directiveName, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
        {
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
            {
                // Host.ResolvePath turns the FileName value into a path the host can open, so
                // File.Exists and the generated literals see the resolved path instead of the raw
                // directive text.
                requiresArguments[requiresFileParameter] = this.Host.ResolvePath(requiresArguments[requiresFileParameter]);
            }
        }

        /// <summary>
        /// Adds namespaces the generated code needs in scope, such as
        /// Microsoft.VisualStudio.Modeling for types like Store and Transaction, on top of the base
        /// imports.
        /// </summary>
        public override string[] GetImportsForProcessingRun()
        {
            List<string> imports = new List<string>(base.GetImportsForProcessingRun());
            imports.Add("Microsoft.VisualStudio.Modeling");
            imports.Add("System.CodeDom.Compiler");
            imports.Add("JALMERA.ObnoRex.InputMappingDSL");
            return imports.ToArray();
        }

        /// <summary>
        /// The generated transformation must compile against this processor's assembly and the
        /// Modeling assembly, so both locations are appended to the base references.
        /// </summary>
        public override string[] GetReferencesForProcessingRun()
        {
            List<string> references = new List<string>(base.GetReferencesForProcessingRun());
            // GetType() is the runtime type; for the sealed subclass below that is the same
            // assembly as this class.
            references.Add(this.GetType().Assembly.Location);
            references.Add(typeof(Store).Assembly.Location);
            return references.ToArray();
        }
    }

    /// <summary>
    /// Concrete, sealed processor type with a public parameterless constructor, inheriting all
    /// behaviour from the base class unchanged.
    /// </summary>
    public sealed class InputMappingDSLDirectiveProcessor : InputMappingDSLDirectiveProcessorBase
    {
        public InputMappingDSLDirectiveProcessor()
        {
        }
    }
}
