namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	using System;
	using System.CodeDom;
	using System.CodeDom.Compiler;
    using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.TextTemplating;
	
	/// <summary>
	/// Code Template Generation Directive Processor
	/// </summary>
	public class GameDefinitionDSLDirectiveProcessorBase : RequiresProvidesDirectiveProcessor
	{
        #region Constants

        /// <summary>
        /// Name of the Directive Processor.
        /// </summary>
        public const string GameDefinitionDSLDirectiveProcessorName = "GameDefinitionDSLDirectiveProcessor";

        /// <summary>
        /// Parameter name constant for the FileName parameter
        /// </summary>
        private const string requiresFileParameter = "FileName";

        /// <summary>
        /// Parameter name constant for the Validation parameter
        /// </summary>
        private const string requiresValidationParameter = "Validation";

        /// <summary>
        /// Parameter name constants for the Model parameter
        /// </summary>
        private const string providesModelParameter = "Game";

        /// <summary>
        /// Default Model parameter name
        /// </summary>
        private const string defaultProvidesModelParameter = "Game";

        /// <summary>
        /// Supported directive name for this processor
        /// </summary>
        private const string supportedDirectiveName = "GameDefinitionDSL";

        #endregion

        #region Fields

        /// <summary>
        /// Flag to determine whether the one-time code has been generated or not.
        /// </summary>
        private bool oneTimeCodeGenerated = false;

        #endregion

        #region Static & Instance Methods

        /// <summary>
        /// Provides a friendly name for the directive processor. The VisualStudioHost
        /// will use this name in error or warnings related to this directive
        /// processor.
        /// </summary>
        protected override string FriendlyName
        {
            get
            {
                return GameDefinitionDSLDirectiveProcessorName;
            }
        }

        /// <summary>
        /// Is this directive name supported by this directive processor?
        /// Only the supported directive name is accepted, compared case-insensitively.
        /// </summary>
        /// <param name="directiveName">
        /// The name of the directive being processed (or attempted).
        /// </param>
        /// <returns>
        /// Whether the directive name is supported or not.
        /// </returns>
        public override bool IsDirectiveSupported(string directiveName)
        {
            return StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0;
        }

        /// <summary>
        /// In StartProcessingRun, each instance of the OneTimeCodeGenerated flag
        /// must be altered accordingly to show that the one-time code has not been
        /// generated.
        /// </summary>
        /// <param name="languageProvider">
        /// CodeDomProvider representing the current language.
        /// </param>
        /// <param name="templateContents">
        /// The current contents of the processed template.
        /// </param>
        /// <param name="errors">
        /// The collection of errors for the current process.
        /// </param>
        public override void StartProcessingRun(
            CodeDomProvider languageProvider,
            string templateContents,
            CompilerErrorCollection errors)
        {
            // Reset on every run so the first directive of each new template run emits the
            // one-time members again; a stale true would leave the next run without the model
            // field and path helper.
            this.oneTimeCodeGenerated = false;
            base.StartProcessingRun(languageProvider, templateContents, errors);
        }

        /// <summary>
        /// Get the required arguments to the directive.
        /// </summary>
        /// <param name="directiveName">
        /// Name of the directive being processed.
        /// </param>
        /// <param name="requiresDictionary">
        /// List of argument names for this directive.
        /// </param>
        protected override void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary)
        {
            // Select using directive name
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
            {
                // The FileName is mandatory.
                requiresDictionary[requiresFileParameter] = null;
                // Validation is not required.
                requiresDictionary[requiresValidationParameter] = "";
            }
        }

        /// <summary>
        /// Get the provided arguments to the directive.
        /// </summary>
        /// <param name="directiveName">
        /// Name of the directive being processed.
        /// </param>
        /// <param name="providesDictionary">
        /// List of argument names for this directive.
        /// </param>
        protected override void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary)
        {
            // Select using directive name
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
            {
                // The default name "Game" can be renamed by the template through the provides
                // argument, and that value names the generated property, while its lower-cased
                // form with "Value" names the backing field.
                providesDictionary[providesModelParameter] = defaultProvidesModelParameter;
            }
        }

        /// <summary>
        /// Generate one-time transform code
        /// </summary>
        /// <param name="directiveName">
        /// Name of the directive being processed.
        /// </param>
        /// <param name="codeBuffer">
        /// Buffer to output the One-Time Transform code into.
        /// </param>
        /// <param name="languageProvider">
        /// Provider for the language to generate code.
        /// </param>
        /// <param name="requiresArguments">
        /// Maps between require argument names and their runtime values.
        /// </param>
        /// <param name="providesArguments">
        /// Maps between provide argument names and their runtime values.
        /// </param>
        protected override void GenerateTransformCode(
            string directiveName,
            StringBuilder codeBuffer,
            CodeDomProvider languageProvider,
            IDictionary<string, string> requiresArguments,
            IDictionary<string, string> providesArguments)
        {
            // Without a language provider no code can be emitted, so the method writes nothing
            // rather than throw.
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0
                && languageProvider != null)
            {
                // Model Variable (Game)
                CodeMemberField modelVariable = new CodeMemberField();
                // Lower-casing the provided name keeps the field apart from the property of the
                // same name, for example "Game" becomes "gameValue". The same expression rebuilds
                // the name in the post-initialization code, so both must stay in step.
                modelVariable.Name = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value";
                modelVariable.Type = new CodeTypeReference(typeof(Game));
                modelVariable.Attributes = MemberAttributes.Private;
                
                // Model Property (Game)
                CodeMemberProperty modelProperty = new CodeMemberProperty();
                modelProperty.Name = providesArguments[providesModelParameter];
                modelProperty.Type = new CodeTypeReference(typeof(Game));
                // The property is private, so the model is reachable only from inside the
                // generated transformation class.
                modelProperty.Attributes = MemberAttributes.Private;
                modelProperty.HasSet = false;
                modelProperty.HasGet = true;

                modelProperty.GetStatements.Add(new CodeMethodReturnStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), modelVariable.Name)));
                CodeMemberMethod convertGameRelativePathToTemplateRelativePathMethod = null;

                // The path helper is emitted once per run and only when the template exists on
                // disk, because its absolute path is baked into the generated code as a literal.
                // Field and property are not guarded by this flag.
                if (!this.oneTimeCodeGenerated && File.Exists(this.Host.TemplateFile))
                {
                    // Converts a path that is relative to the input model file, to be relative to the text template file instead.
                    convertGameRelativePathToTemplateRelativePathMethod = new CodeMemberMethod();
                    convertGameRelativePathToTemplateRelativePathMethod.Name = "ConvertGameRelativePathToTemplateRelativePath";
                    convertGameRelativePathToTemplateRelativePathMethod.ReturnType = new CodeTypeReference(typeof(string));
                    convertGameRelativePathToTemplateRelativePathMethod.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string), "path"));
                    convertGameRelativePathToTemplateRelativePathMethod.Attributes = MemberAttributes.Public;
                    // The model file path is inlined as a constant; it has already been made
                    // absolute by PostProcessArguments before code is generated.
                    CodeVariableDeclarationStatement modelPath = new CodeVariableDeclarationStatement(typeof(string), "modelPath", new CodePrimitiveExpression(requiresArguments[requiresFileParameter]));
                    convertGameRelativePathToTemplateRelativePathMethod.Statements.Add(modelPath);
                    CodeVariableDeclarationStatement templatePath = new CodeVariableDeclarationStatement(typeof(string), "templatePath", new CodePrimitiveExpression(this.Host.TemplateFile));
                    convertGameRelativePathToTemplateRelativePathMethod.Statements.Add(templatePath);
                    CodeMethodReturnStatement returnInvoke = new CodeMethodReturnStatement(
					    new CodeMethodInvokeExpression(
						    new CodeMethodReferenceExpression(
							    new CodeTypeReferenceExpression("Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation"),
							    "ConvertModelRelativePathToTemplateRelativePath"),
						    new CodeVariableReferenceExpression("modelPath"),
						    new CodeVariableReferenceExpression("templatePath"),
						    new CodeVariableReferenceExpression("path")));
                    convertGameRelativePathToTemplateRelativePathMethod.Statements.Add(returnInvoke);
                }

                CodeGeneratorOptions options = new CodeGeneratorOptions();
                options.BlankLinesBetweenMembers = true;
                options.IndentString = "    ";
                // VerbatimOrder keeps the members in the order they are written below, so the
                // field comes before the property that returns it.
                options.VerbatimOrder = true;
                options.BracingStyle = "C";

                using (TextWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
                {
                    languageProvider.GenerateCodeFromMember(modelVariable, writer, options);
                    languageProvider.GenerateCodeFromMember(modelProperty, writer, options);
                    if (convertGameRelativePathToTemplateRelativePathMethod != null)
                    {
                        languageProvider.GenerateCodeFromMember(convertGameRelativePathToTemplateRelativePathMethod, writer, options);
                    }
                }

                // Set only after the buffer is written, so a run that skips this branch still
                // emits the helper on a later directive of the same run.
                this.oneTimeCodeGenerated = true;
            }
        }

        /// <summary>
        /// Generate the pre-intialization code.
        /// </summary>
        /// <param name="directiveName">
        /// The directive being processed.
        /// </param>
        /// <param name="codeBuffer">
        /// The buffer into wich to generate the code.
        /// </param>
        /// <param name="languageProvider">
        /// The CodeDomProvider for the language in use.
        /// </param>
        /// <param name="requiresArguments">
        /// Maps between require argument names and their runtime values.
        /// </param>
        /// <param name="providesArguments">
        /// Maps between provides argument names and their runtime values.
        /// </param>
        protected override void GeneratePreInitializationCode(
            string directiveName,
            StringBuilder codeBuffer,
            CodeDomProvider languageProvider,
            IDictionary<string, string> requiresArguments,
            IDictionary<string, string> providesArguments)
        {
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0
                && languageProvider != null)
            {
                // Both domain models are registered before the store is used; the modeling store
                // needs every domain model whose elements it will load, diagram types included.
                string[] templateUsingAssemblyDomainModels = { "Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel", "JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel" };

                CodeGeneratorOptions options = new CodeGeneratorOptions();
                options.BlankLinesBetweenMembers = true;
                options.IndentString = "    ";
                options.VerbatimOrder = true;
                options.BracingStyle = "C";

                using (TextWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
                {
                    foreach (string domainModel in templateUsingAssemblyDomainModels)
                    {
                        CodeStatement loadAssemblyDomainModelStatement = new CodeExpressionStatement(
                            new CodeMethodInvokeExpression(
                                new CodeMethodReferenceExpression(new CodeThisReferenceExpression(), "AddDomainModel"),
                                new CodeTypeOfExpression(domainModel)));
                        languageProvider.GenerateCodeFromStatement(loadAssemblyDomainModelStatement, writer, options);
                    }
                }
            }
        }

        /// <summary>
        /// This property indicates whether the template is going to use the serializer to
        /// load the corresponding model diagram (.diagram) to perform transformations that
        /// depend on diagram layout information.
        /// </summary>
        protected virtual bool LoadDiagramData
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Generate the post-intialization code.
        /// </summary>
        /// <param name="directiveName">
        /// The directive being processed.
        /// </param>
        /// <param name="codeBuffer">
        /// The buffer into wich to generate the code.
        /// </param>
        /// <param name="languageProvider">
        /// The CodeDomProvider for the language in use.
        /// </param>
        /// <param name="requiresArguments">
        /// Maps between require argument names and their runtime values.
        /// </param>
        /// <param name="providesArguments">
        /// Maps between provides argument names and their runtime values.
        /// </param>
        protected override void GeneratePostInitializationCode(
            string directiveName,
            StringBuilder codeBuffer,
            CodeDomProvider languageProvider,
            IDictionary<string, string> requiresArguments,
            IDictionary<string, string> providesArguments)
        {
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
            {
                string fileName = requiresArguments[requiresFileParameter];
                // The encoding is taken from the model file only when it exists, so the generated
                // output matches the model's encoding; a missing file keeps the host default.
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    // Set the encoding that was used to load the model.
                    this.Host.SetOutputEncoding(EncodingHelper.GetEncoding(fileName), false);
                }

                if (languageProvider != null)
                {
                    // The transaction variable name follows the provided model name, for example
                    // "Game" gives "gameTransaction", so two directives with different names do
                    // not collide.
                    string transactionVariable = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Transaction";

                    // Declare a transaction variable that may need to be disposed at template end
                    CodeVariableDeclarationStatement transactionDeclaration = new CodeVariableDeclarationStatement(new CodeTypeReference(typeof(Transaction)), transactionVariable, new CodePrimitiveExpression(null));
                    // Dispose transaction if needed
                    CodeStatement disposeTransaction = new CodeConditionStatement(
                        new CodeBinaryOperatorExpression(new CodeVariableReferenceExpression(transactionVariable), CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null)),
                        new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(transactionVariable), "Dispose")));

                    List<CodeStatement> serializationStatements = new List<CodeStatement>();
                    // Initialize a SerializationResult to collect errors
                    CodeVariableDeclarationStatement serializationResultDeclaration = new CodeVariableDeclarationStatement(new CodeTypeReference(typeof(SerializationResult)), "serializationResult", new CodeObjectCreateExpression(new CodeTypeReference(typeof(SerializationResult))));
                    // Enable diagram rules if layout information is being processed by the template
                    CodeMethodInvokeExpression enableDiagramRules = null;
                    CodeVariableDeclarationStatement diagramFileNameDeclaration = null;
                    CodeAssignStatement diagramFileNameInitialization = null;
                    CodeMethodInvokeExpression serializeModelInvoke;
                    // Based on LoadDiagramData, decide whether the diagram is loaded along with the model
                    if (LoadDiagramData)
                    {
                        // Diagram rules are turned on only when the diagram is loaded too, since
                        // layout data is needed just in that case.
                        enableDiagramRules = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("GameDefinitionDSLDomainModel"), "EnableDiagramRules"), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"));
                        diagramFileNameDeclaration = new CodeVariableDeclarationStatement(new CodeTypeReference("System.String"), "diagramFileName");
                        // The diagram file is the model path with ".diagram" appended, for example
                        // "C:\\m\\a.gd" gives "C:\\m\\a.gd.diagram".
                        diagramFileNameInitialization = new CodeAssignStatement(new CodeVariableReferenceExpression("diagramFileName"), new CodeBinaryOperatorExpression(new CodePrimitiveExpression(requiresArguments[requiresFileParameter]), CodeBinaryOperatorType.Add, new CodePrimitiveExpression(".diagram")));
                        serializeModelInvoke = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(GameDefinitionDSLSerializationHelper)), "Instance"), "LoadModelAndDiagram"), new CodeVariableReferenceExpression("serializationResult"), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"), new CodePrimitiveExpression(requiresArguments[requiresFileParameter]), new CodeVariableReferenceExpression("diagramFileName"), new CodePrimitiveExpression(null), new CodePrimitiveExpression(null));
                    }
                    else
                    {
                        serializeModelInvoke = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(GameDefinitionDSLSerializationHelper)), "Instance"), "LoadModel"), new CodeVariableReferenceExpression("serializationResult"), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"), new CodePrimitiveExpression(requiresArguments[requiresFileParameter]), new CodePrimitiveExpression(null), new CodePrimitiveExpression(null));
                    }
                    CodeAssignStatement assignModelVariable = new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value"), serializeModelInvoke);
                    serializationStatements.Add(serializationResultDeclaration);
                    // Loading happens inside a transaction with a name of "Load" and the
                    // serializing flag true, because store changes must be made in a transaction.
                    serializationStatements.Add(new CodeAssignStatement(new CodeVariableReferenceExpression(transactionVariable), new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"), "TransactionManager"), "BeginTransaction", new CodePrimitiveExpression("Load"), new CodePrimitiveExpression(true))));
                    serializationStatements.Add(assignModelVariable);
                    // Generate any errors that were encountered during serialization
                    CodeStatement checkErrors = new CodeConditionStatement(
                        new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("serializationResult"), "Failed"), new CodeThrowExceptionStatement(new CodeObjectCreateExpression(new CodeTypeReference(typeof(SerializationException)), new CodeVariableReferenceExpression("serializationResult"))));
                    // A failed load throws before Commit, so a partly loaded model is never
                    // committed; the finally block still disposes the open transaction.
                    serializationStatements.Add(checkErrors);
                    serializationStatements.Add(new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(transactionVariable), "Commit")));

                    CodeTryCatchFinallyStatement transactionWrapper = new CodeTryCatchFinallyStatement(
                        serializationStatements.ToArray(),
                        new CodeCatchClause[] { },
                        new CodeStatement[] { disposeTransaction });
                    
                    // Initialize store validation
                    string validationCategories = requiresArguments[requiresValidationParameter];
                    CodeMethodInvokeExpression validationInvocation = null;
                    // Validation is emitted only when categories are given; an empty "Validation"
                    // argument, which is the default, skips it.
                    if (!string.IsNullOrEmpty(validationCategories))
                    {
                        validationInvocation = new CodeMethodInvokeExpression(
                            new CodeThisReferenceExpression(),
                            "ValidateStore",
                            new CodePrimitiveExpression(validationCategories),
                            new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Errors"));
                    }

                    CodeGeneratorOptions options = new CodeGeneratorOptions();
                    options.BlankLinesBetweenMembers = true;
                    options.IndentString = "    ";
                    options.VerbatimOrder = true;
                    options.BracingStyle = "C";

                    using (TextWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
                    {
                        // Generate the Enable Diagram Rules Invocation if it was initialized
                        if (enableDiagramRules != null)
                        {
                            languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(enableDiagramRules), writer, options);
                        }
                        // Generate Node variables if they were initialized
                        if (diagramFileNameDeclaration != null)
                        {
                           languageProvider.GenerateCodeFromStatement(diagramFileNameDeclaration, writer, options);
                           languageProvider.GenerateCodeFromStatement(diagramFileNameInitialization, writer, options);
                        }
                        // The transaction variable is declared outside the try block so the
                        // finally block can see it and dispose it when it is not null.
                        languageProvider.GenerateCodeFromStatement(transactionDeclaration, writer, options);
                        // Generate error checking code for serialization result            
                        languageProvider.GenerateCodeFromStatement(transactionWrapper, writer, options);
                        // Finally, execute validation code if needed
                        if (validationInvocation != null)
                        {
                            languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(validationInvocation), writer, options);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// PostProcessArguments allows the DirectiveProcessor to update the
        /// arguments after processing. In this instance we verify that the 
        /// FileName argument has path information and make it fully-qualified
        /// if it does not.
        /// </summary>
        /// <param name="directiveName">
        /// The directive being processed.
        /// </param>
        /// <param name="requiresArguments">
        /// The unfiltered directive arguments.
        /// </param>
        /// <param name="providesArguments">
        /// The directive arguments after the host filters them.
        /// </param>
        protected override void PostProcessArguments(
            string directiveName,
            IDictionary<string, string> requiresArguments,
            IDictionary<string, string> providesArguments)
        {
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
            {
                // The file name is resolved against the host before any code generation reads it,
                // so the generated literals hold a full path.
                requiresArguments[requiresFileParameter] = this.Host.ResolvePath(requiresArguments[requiresFileParameter]);
            }
        }

        /// <summary>
        /// Gets any additional imports that are required to compile the generated code.
        /// </summary>
        /// <returns>A string array of the import names.</returns>
        public override string[] GetImportsForProcessingRun()
        {
            // There will be multiple imports, so we create a list to contain the
            // base imports and then add the processor-specific imports.
            List<string> imports = new List<string>(base.GetImportsForProcessingRun());
            
            // These 'extra' imports are needed by all generated templates so that validation and model/diagram serialization can be performed.
            imports.Add("Microsoft.VisualStudio.Modeling");
            imports.Add("System.CodeDom.Compiler");
            imports.Add("JALMERA.ObnoRex.GameDefinitionDSL");
            
            return imports.ToArray();
        }
        
        /// <summary>
        /// Gets any additional assembly locations that are required to 
        /// compile the generated code.
        /// </summary>
        /// <returns>A string array of the assembly locations.</returns>
        public override string[] GetReferencesForProcessingRun()
        {
            // There will be multiple assembly locations, so we create a list 
            // to contain the base locations and then add the 
            // processor-specific assembly locations.
            List<string> references = new List<string>(base.GetReferencesForProcessingRun());
            // This assembly is referenced so the generated code can use Game, the serialization
            // helper and the domain model types.
            references.Add(this.GetType().Assembly.Location);
            references.Add(typeof(Microsoft.VisualStudio.Modeling.Diagrams.Diagram).Assembly.Location);
            references.Add(typeof(Microsoft.VisualStudio.Modeling.Store).Assembly.Location);
            return references.ToArray();
        }

        #endregion
	}
}
