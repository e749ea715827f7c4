CREATE PROCEDURE [dbo].[SelectGraficoTratamentoPiso]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @Predio VARCHAR(MAX) = NULL,
    @QrCode VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @TipoCronograma INT,
    @Grupo VARCHAR(50) = NULL,
    @TipoGrafico INT
AS
BEGIN
    -- Per group (Labels: the room when @Grupo is 'Ambiente', the user when 'Usuario', else the day,
    -- dd/MM/yyyy) of the facilities tasks planned in the users' agendas for the period in the
    -- company's schedules: the tasks planned (Previsto, also as Datas), those done (Realizado:
    -- answered for that agenda day, also as DataSecundaria) and their share (Porcentagem, %); Tipo is
    -- the chart type of @TipoGrafico (1 line, 2 bar, 3 pie). The lists (comma-joined, NULL for all)
    -- narrow the tasks by building (Predio: the rooms' LocalizacaoFacilities), QR code, the schedule's
    -- store (IdCliente), their agenda user's cargo and the user; @TipoCronograma (the schedule type,
    -- EnumTipoCronograma, 0 for all) keeps the tasks of that Tipo.
    SELECT MIN(P.Grupo) AS Labels, CAST(SUM(P.Planejada) AS VARCHAR(20)) AS Previsto, CAST(SUM(P.Realizada) AS VARCHAR(20)) AS Realizado,
           CAST(SUM(P.Planejada) AS DECIMAL(18, 2)) AS Datas, CAST(SUM(P.Realizada) AS DECIMAL(18, 2)) AS DataSecundaria,
           CAST(ISNULL(100.0 * SUM(P.Realizada) / NULLIF(SUM(P.Planejada), 0), 0) AS DECIMAL(18, 2)) AS Porcentagem,
           CASE @TipoGrafico WHEN 1 THEN 'line' WHEN 3 THEN 'pie' ELSE 'bar' END AS Tipo
    FROM (SELECT CASE @Grupo WHEN 'Ambiente' THEN AM2.Descricao WHEN 'Usuario' THEN U.Nome ELSE CONVERT(VARCHAR(10), CAST(V.DataReferencia AS DATE), 103) END AS Grupo,
                 CASE @Grupo WHEN 'Ambiente' THEN AM2.Descricao + CAST(AM2.Id AS VARCHAR(20)) WHEN 'Usuario' THEN U.Nome + CAST(U.Id AS VARCHAR(20)) ELSE CONVERT(VARCHAR(10), CAST(V.DataReferencia AS DATE), 112) END AS Chave,
                 1 AS Planejada, V.Realizada
          FROM (SELECT AG.IdUsuario, AG.DataReferencia, T.Tipo, T.IdAmbienteLocalizacaoFacilities, T.Metragem,
                      CASE WHEN R.Id IS NULL THEN 0 ELSE 1 END AS Realizada, ISNULL(R.Metragem, 0) AS MetragemRealizada
               FROM [dbo].[FacilitiesCronogramaTarefasAgenda] FTA
               INNER JOIN [dbo].[Agenda] AG ON AG.Id = FTA.IdAgenda
               INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = FTA.IdFacilitiesCronogramaTarefas
               INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
               LEFT JOIN [dbo].[AmbienteLocalizacaoFacilities] AM ON AM.Id = T.IdAmbienteLocalizacaoFacilities
               OUTER APPLY (SELECT TOP 1 RF.Id, RF.Metragem FROM [dbo].[RespostaFacilitiesCronogramaTarefas] RF
                            WHERE RF.IdFacilitiesCronogramaTarefaAgenda = FTA.Id AND RF.Ativo = 1 ORDER BY RF.Id) R
               WHERE FTA.Ativo = 1
                 AND AG.Ativo = 1
                 AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
                 AND FC.IdEmpresa = @IdEmpresa
                 AND (@Predio IS NULL OR ',' + @Predio + ',' LIKE '%,' + CAST(AM.IdLocalizacaoFacilities AS VARCHAR(10)) + ',%')
                 AND (@QrCode IS NULL OR ',' + @QrCode + ',' LIKE '%,' + T.QRCode + ',%')
                 AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(FC.IdCliente AS VARCHAR(10)) + ',%')
                 AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                                    AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
                 AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(AG.IdUsuario AS VARCHAR(10)) + ',%')
                 AND (@TipoCronograma = 0 OR T.Tipo = CAST(@TipoCronograma AS VARCHAR(10)))) V
          INNER JOIN [dbo].[Usuario] U ON U.Id = V.IdUsuario
          LEFT JOIN [dbo].[AmbienteLocalizacaoFacilities] AM2 ON AM2.Id = V.IdAmbienteLocalizacaoFacilities) P
    GROUP BY P.Chave
    ORDER BY P.Chave
END
