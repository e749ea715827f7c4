CREATE PROCEDURE [dbo].[SelectAtendimentoSintetico]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdDiretor VARCHAR(MAX) = NULL,
    @IdGerenteRegional VARCHAR(MAX) = NULL,
    @IdGerenteFilial VARCHAR(MAX) = NULL,
    @IdSupervisor VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The company's services (Atendimento) made in the period, with the person served, the user, role,
    -- branch and number of answers, narrowed by the hierarchy lists; the manager and supervisor lists
    -- match the user's current superior.
    SELECT AT.Id AS IdAtendimento, AT.DataRealizacao AS Data, AT.Nome, AT.Documento, U.Nome AS Usuario, CG.Nome AS Cargo,
           FI.Nome AS Filial, (SELECT COUNT(AD.Id) FROM [dbo].[AtendimentoDetalhe] AD WHERE AD.IdAtendimento = AT.Id AND AD.Ativo = 1) AS Respostas
    FROM [dbo].[Atendimento] AT
    INNER JOIN [dbo].[Usuario] U ON U.Id = AT.IdUsuario
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = AT.IdCargo
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = AT.IdFilial
    LEFT JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = AT.IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL
    WHERE AT.IdEmpresa = @IdEmpresa AND AT.Ativo = 1
      AND CAST(AT.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(AT.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(AT.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(AT.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdDiretor, '') = '' OR CHARINDEX(',' + CAST(H.IdSuperior AS VARCHAR(10)) + ',', ',' + @IdDiretor + ',') > 0)
      AND (ISNULL(@IdGerenteRegional, '') = '' OR CHARINDEX(',' + CAST(H.IdSuperior AS VARCHAR(10)) + ',', ',' + @IdGerenteRegional + ',') > 0)
      AND (ISNULL(@IdGerenteFilial, '') = '' OR CHARINDEX(',' + CAST(H.IdSuperior AS VARCHAR(10)) + ',', ',' + @IdGerenteFilial + ',') > 0)
      AND (ISNULL(@IdSupervisor, '') = '' OR CHARINDEX(',' + CAST(H.IdSuperior AS VARCHAR(10)) + ',', ',' + @IdSupervisor + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(AT.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    ORDER BY AT.DataRealizacao, AT.Id
END
