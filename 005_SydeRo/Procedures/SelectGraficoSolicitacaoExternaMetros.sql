CREATE PROCEDURE [dbo].[SelectGraficoSolicitacaoExternaMetros]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @Predio VARCHAR(MAX) = NULL,
    @QrCode VARCHAR(MAX) = NULL,
    @TipoCronograma INT
AS
BEGIN
    -- The external requests of the company's facilities schedules opened in the period (tasks with a
    -- request status: Atendido 10100, Pendente 10101, NaoAtendido 10102), per status (Labels, by
    -- name): their metres (Datas) and share (Porcentagem, %) of all the metres. The lists (comma-
    -- joined, NULL for all) narrow them by building (Predio: the rooms' LocalizacaoFacilities) and QR
    -- code; @TipoCronograma (EnumTipoCronograma, 0 for all) keeps the tasks of that Tipo.
    SELECT V.Nome AS Labels, CAST(SUM(T.Metragem) AS DECIMAL(18, 2)) AS Datas,
           CAST(ISNULL(100.0 * SUM(T.Metragem) / NULLIF(SUM(SUM(T.Metragem)) OVER (), 0), 0) AS DECIMAL(18, 2)) AS Porcentagem
    FROM [dbo].[FacilitiesCronogramaTarefas] T
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
    LEFT JOIN [dbo].[AmbienteLocalizacaoFacilities] AM ON AM.Id = T.IdAmbienteLocalizacaoFacilities
    INNER JOIN [dbo].[Valor] V ON V.Id = T.IdStatusTarefa
    WHERE FC.IdEmpresa = @IdEmpresa
      AND T.Ativo = 1
      AND T.IdStatusTarefa IN (10100, 10101, 10102)
      AND CAST(T.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@Predio IS NULL OR ',' + @Predio + ',' LIKE '%,' + CAST(AM.IdLocalizacaoFacilities AS VARCHAR(10)) + ',%')
      AND (@QrCode IS NULL OR ',' + @QrCode + ',' LIKE '%,' + T.QRCode + ',%')
      AND (@TipoCronograma = 0 OR T.Tipo = CAST(@TipoCronograma AS VARCHAR(10)))
    GROUP BY V.Id, V.Nome
    ORDER BY V.Nome
END
