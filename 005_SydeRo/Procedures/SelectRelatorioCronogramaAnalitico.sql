CREATE PROCEDURE [dbo].[SelectRelatorioCronogramaAnalitico]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The facilities schedule tasks answered in the company in the period (whole days), by start:
    -- day, the answering user's regional, filial and cargo, the user, the schedule's client, the
    -- schedule, task, its period and environment, start, end, metres done and how it was done. The
    -- lists (ids joined by commas, NULL or empty: all) narrow the users by their current diretoria,
    -- regional, filial and cargo and by id (@IdPromotor, @IdUsuarios), and the clients; @IdUsuario
    -- is the user asking.
    SELECT R2.Id AS IdResposta, CONVERT(VARCHAR(10), R2.DataInicio, 103) AS Data, R.Nome AS Regional, FI.Nome AS Filial, U.Nome AS Usuario, CG.Nome AS Cargo,
           C.Codigo AS CodigoCliente, C.Nome AS Cliente, FC.Nome AS Cronograma, T.Descricao AS Tarefa, T.Periodo, AM.Descricao AS Ambiente,
           R2.DataInicio, R2.DataTermino, R2.Metragem, V.Nome AS Realizacao
    FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R2
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = R2.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = R2.IdFacilitiesCronograma
    LEFT JOIN [dbo].[AmbienteLocalizacaoFacilities] AM ON AM.Id = T.IdAmbienteLocalizacaoFacilities
    LEFT JOIN [dbo].[Cliente] C ON C.Id = FC.IdCliente
    LEFT JOIN [dbo].[Valor] V ON V.Id = R2.IdTipoRealizacao
    INNER JOIN [dbo].[Usuario] U ON U.Id = R2.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioRegional] UR ON UR.IdUsuario = U.Id AND UR.Ativo = 1 AND UR.DataFim IS NULL
    LEFT JOIN [dbo].[Regional] R ON R.Id = UR.IdRegional
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    WHERE R2.IdEmpresa = @IdEmpresa AND R2.Ativo = 1
      AND CAST(R2.DataInicio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UC.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(FC.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
    ORDER BY R2.DataInicio, R2.Id
END
