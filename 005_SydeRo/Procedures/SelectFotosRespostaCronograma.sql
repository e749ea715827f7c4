CREATE PROCEDURE [dbo].[SelectFotosRespostaCronograma]
    @IdResposta INT,
    @IdEmpresa INT,
    @CaminhoImagemFuncionalidade NVARCHAR(500)
AS
BEGIN
    -- The active photos sent with the schedule task answer (images whose first-level GUID is the
    -- answer's), oldest first, for the company (@IdEmpresa 0: any): the image address, the
    -- questionnaire's form type (the photo's object GUID is the questionnaire answer's), the
    -- indicator, the client and the task.
    SELECT I.Id, I.ObjetoGUID AS GUID, @CaminhoImagemFuncionalidade + I.Imagem AS Imagem, I.Observacao,
           F.IdTipoFormulario, V.Nome AS TipoFormulario, I.DataInclusao, C.Nome AS Cliente, C.CNPJ AS CNPJCliente,
           U.Nome AS Executor, TI.Nome AS Indicador, T.Descricao AS Tarefa, T.QRCode, T.Metragem, T.Tipo AS TipoTarefa
    FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
    INNER JOIN [dbo].[ImagemFuncionalidadeIndicador] I ON I.TabelaPrimeiroNivelGUID = R.GUID AND I.Ativo = 1
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = R.IdFacilitiesCronogramaTarefas
    LEFT JOIN [dbo].[Cliente] C ON C.Id = R.IdCliente
    LEFT JOIN [dbo].[Usuario] U ON U.Id = R.IdUsuario
    LEFT JOIN [dbo].[TipoIndicador] TI ON TI.Id = I.IdTipoIndicador
    LEFT JOIN [dbo].[RespostaFacilitiesCronogramaTarefasQuestionario] Q ON Q.GUID = I.ObjetoGUID AND Q.IdRespostaFacilitiesCronogramaTarefas = R.Id
    LEFT JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    LEFT JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    LEFT JOIN [dbo].[Valor] V ON V.Id = F.IdTipoFormulario
    WHERE R.Id = @IdResposta
      AND (@IdEmpresa = 0 OR R.IdEmpresa = @IdEmpresa)
    ORDER BY I.DataInclusao, I.Id
END
