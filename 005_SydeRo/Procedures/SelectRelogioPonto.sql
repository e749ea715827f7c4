CREATE PROCEDURE [dbo].[SelectRelogioPonto]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The time clock's punch kinds (domain 9300, TipoPosicao 1) and the user's active punches of
    -- today in the company (Listar 1, by time), the day as dd/mm/yyyy.
    SELECT 0 AS Id, V.Id AS IdTipoBatidaPonto, V.Nome AS TipoBatidaPonto, 1 AS TipoPosicao, 0 AS Listar,
           NULL AS Nome, NULL AS DataPonto, NULL AS Hora
    FROM [dbo].[Valor] V
    WHERE V.IdDominio = 9300
      AND V.Ativo = 1
    UNION ALL
    SELECT R.Id, R.IdTipoBatidaPonto, V.Nome, 0, 1, U.Nome, CONVERT(VARCHAR(10), CONVERT(DATE, R.Data, 112), 103), R.Hora
    FROM [dbo].[RelogioPonto] R
    INNER JOIN [dbo].[Usuario] U ON U.Id = R.IdUsuario
    LEFT JOIN [dbo].[Valor] V ON V.Id = R.IdTipoBatidaPonto
    WHERE R.IdUsuario = @IdUsuario
      AND R.IdEmpresa = @IdEmpresa
      AND R.Ativo = 1
      AND R.Data = CONVERT(VARCHAR(8), GETDATE(), 112)
    ORDER BY Listar, Hora, IdTipoBatidaPonto
END
