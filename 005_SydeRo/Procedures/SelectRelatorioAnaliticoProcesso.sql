CREATE PROCEDURE [dbo].[SelectRelatorioAnaliticoProcesso]
    @IdUsuario VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The processes opened in the period by the listed users (an empty list: all), narrowed by the
    -- user's current role and branch: each activity done in the process with the client, and the
    -- process's number, name and status; by process and activity order.
    SELECT P.NumeroProcesso, P.Nome AS Processo, U.Nome AS Usuario, ST.Nome AS Status, P.DataInicio, P.HoraInicio, AT.Nome AS Atividade,
           C.Nome AS Cliente, PA.DataInclusao AS DataAtividade
    FROM [dbo].[Processo] P
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    LEFT JOIN [dbo].[Valor] ST ON ST.Id = P.IdStatusProcesso
    LEFT JOIN [dbo].[ProcessoAtividade] PA ON PA.IdProcesso = P.Id AND PA.Ativo = 1
    LEFT JOIN [dbo].[Atividade] AT ON AT.Id = PA.IdAtividade
    LEFT JOIN [dbo].[Cliente] C ON C.Id = PA.IdCliente
    WHERE P.Ativo = 1 AND CAST(P.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
    ORDER BY P.DataInclusao, P.Id, AT.Ordem, PA.Id
END
