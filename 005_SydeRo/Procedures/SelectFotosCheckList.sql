CREATE PROCEDURE [dbo].[SelectFotosCheckList]
    @IdAvaliacao INT,
    @CaminhoImagemFuncionalidade NVARCHAR(500) = NULL
AS
BEGIN
    -- The active photos of one evaluation, oldest first: the image's address (under
    -- @CaminhoImagemFuncionalidade), observation and GUID, the form type of the answer it was taken
    -- with (the image's GUID is the answer's) and the executor.
    SELECT I.Id, I.GUID, @CaminhoImagemFuncionalidade + I.Imagem AS Imagem, I.Observacao, F.IdTipoFormulario, TF.Nome AS TipoFormulario,
           U.Nome AS Executor, I.DataInclusao
    FROM [dbo].[AvaliacaoImagem] I
    INNER JOIN [dbo].[Avaliacao] A ON A.GUID = I.GUIDAvaliacao
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.GUID = I.GUID
    LEFT JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    LEFT JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    LEFT JOIN [dbo].[Valor] TF ON TF.Id = F.IdTipoFormulario
    WHERE A.Id = @IdAvaliacao AND I.Ativo = 1
    ORDER BY I.DataInclusao, I.Id
END
