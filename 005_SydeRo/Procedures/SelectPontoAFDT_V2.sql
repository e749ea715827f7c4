CREATE PROCEDURE [dbo].[SelectPontoAFDT_V2]
    @IdEmpresa INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The treated punch file (AFDT) of the company's users in the period: one record per shift or
    -- lunch punch, numbered in order (NSR), with date (ddMMyyyy), hour (HHmm), PIS and direction (E entry,
    -- S exit), and the record's text line.
    SELECT X.NSR, X.Data, X.Hora, X.PIS, X.Tipo, X.Usuario,
           CONCAT(RIGHT(CONCAT('000000000', X.NSR), 9), X.Data, X.Hora, RIGHT(CONCAT('000000000000', X.PIS), 12), X.Tipo) AS Linha
    FROM (
          SELECT ROW_NUMBER() OVER (ORDER BY D.DataReferencia, U.Nome, L.Hora, L.Id) AS NSR, U.Nome AS Usuario, ISNULL(U.PIS, '') AS PIS,
                 CONCAT(SUBSTRING(D.DataReferencia, 7, 2), SUBSTRING(D.DataReferencia, 5, 2), LEFT(D.DataReferencia, 4)) AS Data,
                 REPLACE(L.Hora, ':', '') AS Hora,
                 CASE WHEN L.IdTipoLocalIntermediario = 3500 THEN 'E' ELSE 'S' END AS Tipo
          FROM [dbo].[Deslocamento] D
          INNER JOIN [dbo].[Usuario] U ON U.Id = D.IdUsuario
          INNER JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = D.Id AND L.Ativo = 1
          WHERE U.IdEmpresa = @IdEmpresa AND D.Ativo = 1 AND L.IdTipoApontamento IN (3400, 3401)
            AND D.DataReferencia BETWEEN CONVERT(VARCHAR(8), @DataInicio, 112) AND CONVERT(VARCHAR(8), @DataTermino, 112)) X
    ORDER BY X.NSR
END
