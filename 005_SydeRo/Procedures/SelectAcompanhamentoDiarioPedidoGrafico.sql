CREATE PROCEDURE [dbo].[SelectAcompanhamentoDiarioPedidoGrafico]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The daily sales chart of the period: for each day (Dia, the day of the month) the value of
    -- the items of the company's approved orders (Aprovado, 4602) placed that day by the sellers
    -- the lists narrow (as in SelectAcompanhamentoDiarioPedido), the running total, the daily mean
    -- so far and the month's trend (that mean times the days of the month).
    CREATE TABLE #Dia (Data DATE)
    DECLARE @Dia DATE = CAST(@DataInicio AS DATE)
    WHILE @Dia <= CAST(@DataTermino AS DATE)
    BEGIN
        INSERT INTO #Dia (Data) VALUES (@Dia)
        SET @Dia = DATEADD(DAY, 1, @Dia)
    END
    DECLARE @DiasMes INT = DAY(DATEADD(DAY, -1, DATEADD(MONTH, 1, DATEADD(DAY, 1 - DAY(@DataInicio), CAST(@DataInicio AS DATE)))))

    SELECT DAY(X.Data) AS Dia, CAST(X.Valor AS DECIMAL(18, 2)) AS Valor, CAST(X.Total AS DECIMAL(18, 2)) AS Total,
           CAST(X.Total / X.Dias AS DECIMAL(18, 2)) AS Media, CAST(X.Total / X.Dias * @DiasMes AS DECIMAL(18, 2)) AS Tendencia
    FROM (SELECT D.Data, ISNULL(V.Valor, 0) AS Valor,
                 SUM(ISNULL(V.Valor, 0)) OVER (ORDER BY D.Data) AS Total,
                 ROW_NUMBER() OVER (ORDER BY D.Data) AS Dias
          FROM #Dia D
          OUTER APPLY (SELECT SUM(I.Valor * I.Quantidade) AS Valor
                       FROM [dbo].[Pedido] P
                       INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = P.Id AND I.Ativo = 1
                       WHERE P.IdEmpresa = @IdEmpresa
                         AND P.Ativo = 1
                         AND P.IdTipoStatusPedido = 4602
                         AND CAST(P.DataInclusao AS DATE) = D.Data
                         AND (ISNULL(@IdUsuarios, '') = '' OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(P.IdUsuario AS VARCHAR(10)) + ',%')
                         AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = P.IdUsuario AND X.Ativo = 1
                                                               AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
                         AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = P.IdUsuario AND X.Ativo = 1
                                                             AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
                         AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = P.IdUsuario AND X.Ativo = 1
                                                            AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))) V) X
    ORDER BY X.Data
END
