CREATE PROCEDURE [dbo].[SelectRelatorioCronogramaSinteticoExtracao]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @CaminhoImagem NVARCHAR(500) = NULL,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- The schedules' extraction: each task planned on the users' agenda days in the period (the same
    -- tasks as SelectRelatorioCronogramaSintetico) with its answer, if any: start, end, metres and
    -- the address (under @CaminhoImagem) of the answer's first photo; by day, user and time.
    SELECT CONVERT(VARCHAR(10), AG.DataReferencia, 103) AS Data, U.Nome AS Usuario, FC.Nome AS Cronograma, C.Nome AS Cliente, FT.Descricao AS Tarefa,
           TA.HorarioInicio AS Horario, CASE WHEN R.Id IS NOT NULL THEN 'Sim' ELSE N'Não' END AS Realizada, R.DataInicio AS Inicio, R.DataTermino AS Termino,
           R.Metragem, (SELECT TOP 1 @CaminhoImagem + I.Imagem FROM [dbo].[ImagemFuncionalidadeIndicador] I WHERE I.TabelaPrimeiroNivelGUID = R.GUID AND I.Ativo = 1 ORDER BY I.Id) AS Imagem
    FROM [dbo].[FacilitiesCronogramaTarefasAgenda] TA
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] FT ON FT.Id = TA.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = FT.IdFacilitiesCronograma
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = TA.IdAgenda
    INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
    LEFT JOIN [dbo].[Cliente] C ON C.Id = FC.IdCliente
    LEFT JOIN [dbo].[RespostaFacilitiesCronogramaTarefas] R ON R.Id = (SELECT MAX(R1.Id) FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R1
                                                                       WHERE R1.IdFacilitiesCronogramaTarefaAgenda = TA.Id AND R1.Ativo = 1)
    WHERE TA.Ativo = 1 AND FT.Ativo = 1 AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE) AND (ISNULL(@IdEmpresas, '') = '' AND FC.IdEmpresa = @IdEmpresa OR CHARINDEX(',' + CAST(FC.IdEmpresa AS VARCHAR(10)) + ',', ',' + @IdEmpresas + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0))
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(FC.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
    ORDER BY AG.DataReferencia, U.Nome, TA.HorarioInicio, TA.Id
END
